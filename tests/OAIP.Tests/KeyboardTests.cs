using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Oaip;
using Oaip.Config;
using Oaip.Picture;
using Tao.FreeGlut;
using Tao.OpenGl;
using Xunit;

namespace Oaip.Tests
{
	public class KeyboardTests
	{
		private static readonly Color[] Twelve = Enumerable.Range(0, 13).Select(i => Color.FromArgb(i * 19, 255 - i * 19, 128)).ToArray();

		public KeyboardTests()
		{
			Assert.NotNull(Viewer.Cache);
		}

		private static Picture.Picture Shown()
		{
			return CurrentPicture.Get();
		}

		[Fact]
		public void Change_keys_walk_the_folder_and_wrap_around_its_ends()
		{
			Viewer.Cache.RescanDirectory(Viewer.Folder("jpg", Twelve), true);
			Viewer.Press('n');
			Assert.Equal("p01.jpg", Viewer.Shown());
			Viewer.Press('p');
			Viewer.Press('p');
			Assert.Equal("p12.jpg", Viewer.Shown());
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_PAGE_UP));
			Assert.Equal("p09.jpg", Viewer.Shown());
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_PAGE_DOWN));
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_PAGE_DOWN));
			Assert.Equal("p02.jpg", Viewer.Shown());
			// A change resets the view of the new picture.
			Shown().PositionZoom = 2;
			Viewer.Press('j');
			Assert.StartsWith("p", Viewer.Shown());
			Assert.Equal(0, Shown().PositionZoom);
		}

		[Fact]
		public void View_keys_zoom_move_turn_and_reset_the_picture()
		{
			Viewer.Cache.RescanDirectory(Viewer.Folder("png", Color.Red), true);
			Viewer.Press('+');
			Assert.Equal(-1, Shown().PositionZoom, 3);
			Viewer.Press('-');
			Viewer.Press('-');
			Assert.Equal(1, Shown().PositionZoom, 3);
			// A move goes 0.1 units at zoom 0, twice that at zoom 1.
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_LEFT));
			Assert.Equal(0.2, Shown().PositionHorizontal, 3);
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_RIGHT));
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_RIGHT));
			Assert.Equal(-0.2, Shown().PositionHorizontal, 3);
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_UP));
			Assert.Equal(-0.2, Shown().PositionVertical, 3);
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_DOWN));
			Assert.Equal(0, Shown().PositionVertical, 3);
			Viewer.Press('r');
			Assert.Equal(90, Shown().PositionRotatePlane, 3);
			Viewer.Press('t');
			Viewer.Press('t');
			Assert.Equal(-90, Shown().PositionRotatePlane, 3);
			Viewer.Press('f');
			Assert.Equal(90, Shown().PositionRotatePlane, 3);
			Viewer.Press('c');
			Assert.Equal(new double[] { 0, 0, 0, 0 }, new double[] { Shown().PositionZoom, Shown().PositionHorizontal, Shown().PositionVertical, Shown().PositionRotatePlane });
		}

		private static int Filter()
		{
			int filter;
			Gl.glBindTexture(Gl.GL_TEXTURE_2D, Shown().PictureID);
			Gl.glGetTexParameteriv(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, out filter);
			return filter;
		}

		[Fact]
		public void Filter_key_switches_the_filter_of_this_and_the_following_pictures()
		{
			Viewer.Cache.RescanDirectory(Viewer.Folder("bmp", Color.Red, Color.Blue), true);
			Assert.Equal(Gl.GL_LINEAR, Filter());
			Viewer.Press('u');
			Assert.Equal(Gl.GL_NEAREST, Filter());
			Viewer.Press('n');
			Assert.Equal(Gl.GL_NEAREST, Filter());
			Viewer.Press('u');
			Assert.Equal(Gl.GL_LINEAR, Filter());
		}

		[Fact]
		public void Rescan_key_finds_new_files_and_delete_key_removes_the_shown_one()
		{
			string folder = Viewer.Folder("jpg", Color.Red, Color.Blue);
			Viewer.Cache.RescanDirectory(Path.Combine(folder, "p01.jpg"), true);
			Viewer.SavePicture(Path.Combine(folder, "p00a.jpg"), Color.Lime, 400, 300);
			Viewer.Press('w');
			Assert.Equal("p01.jpg", Viewer.Shown());
			Viewer.Press('p');
			Assert.Equal("p00a.jpg", Viewer.Shown());

			Viewer.Press('d');
			Assert.False(File.Exists(Path.Combine(folder, "p00a.jpg")));
			Assert.Equal("p01.jpg", Viewer.Shown());
			Viewer.Press('d');
			Viewer.Press('d');
			Assert.Empty(Directory.GetFiles(folder));
			Assert.Null(Viewer.Shown());

			// The animations still run once pictures are loaded again.
			Viewer.SavePicture(Path.Combine(folder, "p05.jpg"), Color.Lime, 400, 300);
			Viewer.SavePicture(Path.Combine(folder, "p06.jpg"), Color.Lime, 400, 300);
			Viewer.Cache.RescanDirectory(folder, true);
			Viewer.Press('n');
			Assert.Equal("p06.jpg", Viewer.Shown());
		}

		[Fact]
		public void Slide_show_key_changes_pictures_until_it_is_pressed_again()
		{
			Viewer.Cache.RescanDirectory(Viewer.Folder("png", Twelve), true);
			XMLFile.Configuration.SetValue("Preferences", "SlideShowTime", 300);
			UserControl.EvaluateKey('s');
			Viewer.Pump(2000);
			UserControl.EvaluateKey('s');
			Viewer.Settle();
			string stopped = Viewer.Shown();
			Assert.NotEqual("p00.png", stopped);
			Viewer.Pump(1000);
			Assert.Equal(stopped, Viewer.Shown());
			XMLFile.Configuration.SetValue("Preferences", "SlideShowTime", 1000);
		}

		[Fact]
		public void A_change_asked_for_during_a_zoom_is_dropped_and_the_next_one_runs()
		{
			Viewer.Cache.RescanDirectory(Viewer.Folder("jpg", Color.Red, Color.Blue, Color.Lime), true);
			UserControl.EvaluateKey('+');
			UserControl.EvaluateKey('n');
			Viewer.Settle();
			Viewer.Press('n');
			Assert.Equal("p01.jpg", Viewer.Shown());
		}

		[Fact]
		public void An_unreadable_picture_fails_its_change_and_the_next_change_runs()
		{
			string folder = Viewer.Folder("png", Color.Red, Color.Lime, Color.Blue);
			File.WriteAllText(Path.Combine(folder, "p01.png"), "no picture");
			Viewer.Cache.RescanDirectory(folder, false);
			Assert.ThrowsAny<ArgumentException>(() => Viewer.Press('n'));
			Viewer.Settle();
			Viewer.Press('n');
			Viewer.Pump(200);
			Assert.Equal("p02.png", Viewer.Shown());
			Assert.Equal(Color.FromArgb(0, 0, 255), Viewer.ScreenPixel(320, 240));
		}

		[Fact]
		public void A_timed_action_runs_after_its_delay_when_no_other_is_waiting()
		{
			Viewer.Settle();
			Viewer.Pump(300);
			Stopwatch watch = Stopwatch.StartNew();
			long ran = -1;
			Timer.Register(500, value => ran = watch.ElapsedMilliseconds, 0);
			while (ran < 0 && watch.ElapsedMilliseconds < 2000)
			{
				Glut.glutMainLoopEvent();
				Thread.Sleep(1);
			}
			// The Timer counts 10 ms slots from its first GLUT call on.
			Assert.InRange(ran, 450, 900);
		}

		[Fact]
		public void Full_screen_key_switches_between_screen_and_window()
		{
			Viewer.Press('a');
			Viewer.Pump(300);
			Assert.Equal(Glut.glutGet(Glut.GLUT_SCREEN_WIDTH), Glut.glutGet(Glut.GLUT_WINDOW_WIDTH));
			Viewer.Press('a');
			Viewer.Pump(300);
			Assert.NotEqual(Glut.glutGet(Glut.GLUT_SCREEN_WIDTH), Glut.glutGet(Glut.GLUT_WINDOW_WIDTH));
		}

		[Fact]
		public void Menu_keys_walk_the_folders_and_load_the_marked_one()
		{
			string folder = Viewer.Folder("jpg", Color.Red);
			string sub = Path.Combine(folder, "sub");
			Directory.CreateDirectory(sub);
			Viewer.SavePicture(Path.Combine(sub, "inner.png"), Color.Blue, 400, 300);
			Viewer.Cache.RescanDirectory(folder, true);

			Viewer.Press('o');
			Assert.True(OnscreenMenu.MenuShown);
			Assert.Equal(folder, OnscreenMenu.GetCurrentPath());
			// Lines: the folder itself, "..", "sub". Other keys do nothing while the menu is shown.
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_DOWN));
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_DOWN));
			Viewer.Press(Viewer.Special(Glut.GLUT_KEY_DOWN));
			Viewer.Press('n');
			Assert.Equal(sub, OnscreenMenu.GetSelectedPath());
			Viewer.Press(13);
			Assert.Equal(sub, OnscreenMenu.GetCurrentPath());
			Assert.Equal("p00.jpg", Viewer.Shown());
			Viewer.Press('l');
			Assert.False(OnscreenMenu.MenuShown);
			Assert.Equal("inner.png", Viewer.Shown());
			Assert.Equal(sub, Viewer.Cache.GetPath());
		}

		[Fact]
		public void Info_key_hides_and_shows_name_and_size_and_keeps_the_choice()
		{
			Viewer.Cache.RescanDirectory(Viewer.Folder("jpg", Color.Red), true);
			string config = Path.Combine(OAIP.AssemblyPath, "config_oaip.xml");
			try
			{
				Viewer.Press('m');
				Assert.Contains("<ShowOnScreenInfo>False</ShowOnScreenInfo>", File.ReadAllText(config));
				Assert.Equal(Viewer.ScreenPixel(320, 240), Viewer.ScreenPixel(10, 470));
			}
			finally
			{
				Viewer.Press('m');
			}
			Assert.Contains("<ShowOnScreenInfo>True</ShowOnScreenInfo>", File.ReadAllText(config));
			Assert.NotEqual(Viewer.ScreenPixel(320, 240), Viewer.ScreenPixel(10, 470));
		}
	}
}
