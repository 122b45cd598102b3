/*
 * Exercises the viewer end to end through the shared Viewer harness. Each test builds its own temp
 * folder of single-colour pictures, rescans it through the cache, then checks which file is shown
 * and reads pixels back from the drawn frame. Rescanning a folder shows p00 and skips
 * non-pictures, while rescanning a file path shows that file.
 */
using System;
using System.Drawing;
using System.IO;
using Oaip;
using Oaip.Picture;
using Tao.OpenGl;
using Xunit;

namespace Oaip.Tests
{
	public class PictureDisplayTests
	{
		public PictureDisplayTests()
		{
			// Reading Viewer.Cache runs Viewer's static constructor, which creates the window and
			// GL context, before any test body.
			Assert.NotNull(Viewer.Cache);
		}

		private static void AssertNear(Color expected, Color actual)
		{
			// The tolerance of under 16 per channel absorbs lossy JPEG encoding and rounding, such
			// as 255 × 0.5 landing on 127 or 128.
			Assert.True(Math.Abs(expected.R - actual.R) < 16 && Math.Abs(expected.G - actual.G) < 16 && Math.Abs(expected.B - actual.B) < 16,
				"expected " + expected + ", was " + actual);
		}

		[Fact]
		public void A_folder_shows_its_first_picture_filling_the_window_with_name_and_size()
		{
			string folder = Viewer.Folder("jpg", Color.Red);
			Viewer.SavePicture(Path.Combine(folder, "p01.png"), Color.Lime, 400, 300);
			Viewer.SavePicture(Path.Combine(folder, "p02.bmp"), Color.Blue, 400, 300);
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a picture");

			Viewer.Cache.RescanDirectory(folder, true);
			Assert.Equal("p00.jpg", Viewer.Shown());
			Assert.Equal(folder, Viewer.Cache.GetPath());
			Assert.Same(CurrentPicture.Get(), Viewer.Cache.Picture);
			Viewer.Pump(100);
			OAIP.Redraw(false);
			// Pixel rows count from the bottom, so these points stay below the text row at y=470;
			// all red means the 400x300 picture fills the 640x480 window.
			foreach (Point corner in new Point[] { new Point(1, 1), new Point(638, 1), new Point(638, 440), new Point(320, 240) })
			{
				AssertNear(Color.Red, Viewer.ScreenPixel(corner.X, corner.Y));
			}
			// The name and size are written at the top left, over the picture.
			bool info = false;
			for (int x = 0; x < 120; x++)
			{
				// Text is present if any pixel in the first 120 columns of row 470 differs from
				// the centre colour.
				info |= Viewer.ScreenPixel(x, 470) != Viewer.ScreenPixel(320, 240);
			}
			Assert.True(info);

			// The light field darkens the picture.
			CurrentPicture.Get().Light = 0.5f;
			OAIP.Redraw(false);
			AssertNear(Color.FromArgb(128, 0, 0), Viewer.ScreenPixel(320, 240));
			CurrentPicture.Get().Light = 1;

			// PictureWidth stays 400, the picture's own size, not the 640-pixel window.
			Viewer.Cache.RescanDirectory(Path.Combine(folder, "p02.bmp"), true);
			Assert.Equal("p02.bmp", Viewer.Shown());
			Assert.Equal(400, CurrentPicture.Get().PictureWidth);
			AssertNear(Color.Blue, Viewer.ScreenPixel(320, 240));
			Viewer.Cache.RescanDirectory(Path.Combine(folder, "p01.png"), true);
			AssertNear(Color.Lime, Viewer.ScreenPixel(320, 240));
		}

		[Fact]
		public void A_folder_without_pictures_leaves_none_loaded()
		{
			string folder = Viewer.Folder("jpg");
			Viewer.Cache.RescanDirectory(folder, true);
			Assert.Null(Viewer.Shown());
			AssertNear(Color.Black, Viewer.ScreenPixel(320, 240));
		}

		[Fact]
		public void The_next_picture_is_loaded_ahead_and_kept_until_it_is_shown()
		{
			string folder = Viewer.Folder("png", Color.Red, Color.Lime, Color.Blue);
			Viewer.Cache.RescanDirectory(folder, true);
			// Changed on disk after it was loaded ahead: the kept picture is the one shown.
			Viewer.SavePicture(Path.Combine(folder, "p01.png"), Color.Yellow, 40, 30);
			Viewer.Press('n');
			Assert.Equal("p01.png", Viewer.Shown());
			Assert.Equal(400, CurrentPicture.Get().PictureWidth);
			AssertNear(Color.Lime, Viewer.ScreenPixel(320, 240));
		}

		[Fact]
		public void Font_characters_are_made_once_for_each_character_size_and_colours()
		{
			FontCharacter a = Oaip.Picture.Font.CharToTexture("a", 20, Color.Black, Color.LightGray);
			Assert.Same(a, Oaip.Picture.Font.CharToTexture("a", 20, Color.Black, Color.LightGray));
			Assert.NotSame(a, Oaip.Picture.Font.CharToTexture("a", 20, Color.Red, Color.LightGray));
			Assert.NotSame(a, Oaip.Picture.Font.CharToTexture("a", 25, Color.Black, Color.LightGray));
			Assert.NotSame(a, Oaip.Picture.Font.CharToTexture("b", 20, Color.Black, Color.LightGray));
			// A texture name is only valid while a GL context exists.
			Assert.True(Gl.glIsTexture(a.CharacterID));
		}
	}
}
