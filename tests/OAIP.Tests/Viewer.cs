using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using Oaip;
using Oaip.Animations;
using Oaip.Config;
using Oaip.Control.Functions;
using Oaip.Picture;
using Oaip.Picture.Picturetypes;
using Tao.FreeGlut;
using Tao.OpenGl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Oaip.Tests
{
	/// <summary>
	/// The viewer as OAIP.Main sets it up, with one GLUT window for the whole run; tests drive it
	/// through its own key, menu and mouse entry points and pump GLUT's events themselves.
	/// </summary>
	public static class Viewer
	{
		public static readonly PictureCache Cache;

		private static readonly Glut.DisplayCallback display;
		private static readonly Glut.CreateMenuCallback menu;

		static Viewer()
		{
			// Every test run starts from the default settings.
			File.Delete(Path.Combine(OAIP.AssemblyPath, "config_oaip.xml"));
			File.Delete(Path.Combine(OAIP.AssemblyPath, "config_language_en.xml"));
			XMLFile.Configuration.Init();
			XMLFile.Configuration.Save();
			XMLFile.Localizer.Init();
			XMLFile.Localizer.Save();

			Glut.glutInit();
			Glut.glutInitDisplayMode(Glut.GLUT_RGB | Glut.GLUT_DOUBLE | Glut.GLUT_DEPTH);
			Glut.glutInitWindowSize(640, 480);
			Glut.glutCreateWindow("OAIP tests");
			display = (Glut.DisplayCallback) Delegate.CreateDelegate(typeof(Glut.DisplayCallback),
				typeof(OAIP).GetMethod("Display", BindingFlags.NonPublic | BindingFlags.Static));
			Glut.glutDisplayFunc(display);
			OAIP.width = 640;
			OAIP.height = 480;
			MouseFunction.Init();
			menu = (Glut.CreateMenuCallback) Delegate.CreateDelegate(typeof(Glut.CreateMenuCallback),
				typeof(OAIP).GetMethod("Menu", BindingFlags.NonPublic | BindingFlags.Static));
			Glut.glutCreateMenu(menu);
			Cache = (PictureCache) typeof(OAIP).GetField("pictureCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			UserControl.Init(Cache);
			HandlerRegistry.RegisterHandler(new BMP());
			HandlerRegistry.RegisterHandler(new JPG());
			HandlerRegistry.RegisterHandler(new PNG());
			Pump(200);
		}

		/// <summary> Runs GLUT's events and timers for the given time. </summary>
		public static void Pump(int milliseconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.ElapsedMilliseconds < milliseconds)
			{
				Glut.glutMainLoopEvent();
				Thread.Sleep(5);
			}
		}

		/// <summary> Presses a key as the keyboard callback does and waits until its animation has ended. </summary>
		public static void Press(int key)
		{
			UserControl.EvaluateKey(key);
			OAIP.Redraw(false);
			Settle();
		}

		public static void Settle()
		{
			Stopwatch watch = Stopwatch.StartNew();
			do
			{
				Pump(100);
			}
			while (PictureAnimation.AnimationRunning && watch.ElapsedMilliseconds < 10000);
		}

		public static int Special(int glutKey)
		{
			return 256 + glutKey;
		}

		/// <summary> A new folder with one 400x300 picture a colour, named p00.ext, p01.ext, ... </summary>
		public static string Folder(string extension, params Color[] colors)
		{
			string folder = Path.Combine(Path.GetTempPath(), "oaip-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			for (int i = 0; i < colors.Length; i++)
			{
				SavePicture(Path.Combine(folder, string.Format("p{0:00}.{1}", i, extension)), colors[i], 400, 300);
			}
			return folder;
		}

		public static void SavePicture(string file, Color color, int width, int height)
		{
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(color);
				}
				ImageFormat format = file.EndsWith(".png") ? ImageFormat.Png : file.EndsWith(".bmp") ? ImageFormat.Bmp : ImageFormat.Jpeg;
				bitmap.Save(file, format);
			}
		}

		public static string Shown()
		{
			return CurrentPicture.IsNull() ? null : Path.GetFileName(CurrentPicture.Get().Path);
		}

		/// <summary>
		/// The colour of the last drawn frame at a window pixel, counted from the bottom left. Mesa
		/// keeps the back buffer after the swap, while its front buffer under Xvfb reads black.
		/// </summary>
		public static Color ScreenPixel(int x, int y)
		{
			byte[] pixel = new byte[4];
			Gl.glReadBuffer(Gl.GL_BACK);
			Gl.glReadPixels(x, y, 1, 1, Gl.GL_RGBA, Gl.GL_UNSIGNED_BYTE, pixel);
			return Color.FromArgb(pixel[0], pixel[1], pixel[2]);
		}
	}
}
