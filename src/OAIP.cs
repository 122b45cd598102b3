using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Tao.OpenGl;
using Tao.FreeGlut;

using Oaip.Picture;
using Oaip.Picture.Picturetypes;
using static Oaip.Config.XMLFile;
using Oaip.Control.Functions;
 

namespace Oaip
{
    public class OAIP
    {
        public static int width;
        
        public static int height;

        /// <summary>
        /// CodeBase is a URI, so the scheme prefix is stripped to leave a plain directory path.
        /// </summary>
        public static readonly string AssemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace(@"file://", "").Replace(@"file:\", "").Replace(@"file:", "");

        /// <summary>
        /// Start path is the splash picture next to the assembly unless a command-line argument
        /// replaces it.
        /// </summary>
        private static string Path = AssemblyPath + "/splash.jpg";

        private static PictureCache pictureCache = new PictureCache();

        /// <summary>
        /// Initialize OAIP - initialize settings and starts picture-display with starting picture
        /// </summary>
        /// <param name="args">Command line args (-x width -y height)</param>
        [STAThread]
        public static void Main(string[] args)
        {
			Log.Trace(args);

            Log.Show("OAIP - OpenGl Accelerated Image Presenter - (c) 2006 Jane Example - GPL - v{0}", Assembly.GetExecutingAssembly().GetName().Version);
            Log.Show("Homepage: http://imagepresenter.example/");

            // Initialize the config
            Configuration.Init();
            Configuration.Save();

			Localizer.Init();
			Localizer.Save();

            // default height/width
            string init = "";
            int init_width = Configuration.Int("Screen", "DefaultWidth");
            int init_height = Configuration.Int("Screen", "DefaultHeight");

            // Process command line arguments
            foreach (string arg in args)
            {
                if (arg == "-x" && init == "")
                {
                    init = "init_width";
                }
                else if (arg == "-y" && init == "")
                {
                    init = "init_height";
                }
                else if (init == "")
                {
                    Path = new DirectoryInfo(arg).FullName;
                }
                else
                {
                    switch (init)
                    {
                        case "init_width":
                            init_width = int.Parse(arg);
                            break;
                        case "init_height":
                            init_height = int.Parse(arg);
                            break;
                        default:
                            break;
                    }
                    init = "";
                }
            }

            // Init glut
            Glut.glutInit();
            // Double buffering keeps partly drawn frames from showing. The depth buffer is needed
            // by the 3D rotations.
            Glut.glutInitDisplayMode(Glut.GLUT_RGB | Glut.GLUT_DOUBLE | Glut.GLUT_DEPTH);
            Glut.glutInitWindowSize(init_width, init_height);
            Glut.glutInitWindowPosition(50, 50);
            Glut.glutCreateWindow("OpenGl Accelerated Image Presenter");
			Glut.glutDisplayFunc(new Glut.DisplayCallback(Display));
            Glut.glutKeyboardFunc(new Glut.KeyboardCallback(Keyboard));
            Glut.glutReshapeFunc(new Glut.ReshapeCallback(Reshape));
            Glut.glutSpecialFunc(new Glut.SpecialCallback(Special));
            MouseFunction.Init();

            // The menu must be the current menu before UserControl.Init adds entries to it with
            // glutAddMenuEntry.
            Glut.glutCreateMenu(new Glut.CreateMenuCallback(Menu));

            UserControl.Init(pictureCache);


            // Attached only after all entries have been added.
            Glut.glutAttachMenu(Glut.GLUT_RIGHT_BUTTON);

            // Register the picturehandlers
            if (Configuration.Bool("FileTypes", "BMPSupport"))
            {
                HandlerRegistry.RegisterHandler(new BMP());
            }
            if (Configuration.Bool("FileTypes", "JPGSupport"))
            {
                HandlerRegistry.RegisterHandler(new JPG());
            }
			if (Configuration.Bool("FileTypes", "PNGSupport"))
			{
				HandlerRegistry.RegisterHandler(new PNG());
			}

            pictureCache.RescanDirectory(Path, false);
			
            Run();
        }

        /// <summary>
        /// Start opengl's main-loop to show pictures.
        /// </summary>
        private static void Run()
        {
			Log.Trace();
            // An exception escaping the main loop is logged and the loop is started again, so the
            // viewer keeps running. The texts go in as arguments, so braces in them are printed as
            // they are.
            while (true)
            {
                try
                {
                    Glut.glutMainLoop();
                    return;
                }
                catch (Exception ex)
                {
                    Log.Error("{0}", ex.Message);
                    Log.Error("{0}", ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Callback - Process drawing-requests.
        /// </summary>
        private static void Display()
        {
			Log.Trace();
            pictureCache.Display();
        }
        
		/// <summary>
		/// Redraw the view and optionally fill the picture cache
		/// </summary>
		/// <param name="fillcache">If true, the picture cache is filled after drawing</param>
		public static void Redraw(bool fillcache)
		{
			Log.Trace(fillcache);
			Display();
			if (fillcache)
			{
				// Cache filling runs after drawing, so the current picture is shown first.
				pictureCache.FillCache(1);
			}
		}

        /// <summary>
        /// Callback - Process user keyboard input.
        /// </summary>
        /// <param name="key">An integer-value for the key that was pressed.</param>        
        private static void Keyboard(byte key, int x, int y)
        {
			Log.Trace(key, x, y);
        
			// Plain keys arrive as 0-255. Special keys are offset by 256 so the two ranges never
			// collide.
			UserControl.EvaluateKey(key);
			Redraw(false);
        }

        /// <summary>
        /// Callback - Process user context-menu input.
        /// </summary>
        /// <param name="val">An integer-value for the pressed menu entry.</param>
        private static void Menu(int val)
        {
			Log.Trace(val);
            // Menu values are key codes, so menu choices take the same path as key presses.
            UserControl.EvaluateKey(val);
        }

        /// <summary>
        /// Callback - Process reshape requests (set opengl view)
        /// </summary>
        /// <param name="w">The new view width.</param>
        /// <param name="h">The new view height.</param>
        private static void Reshape(int w, int h)
        {
			Log.Trace(w, h);
           
			// prevent line divide by zero when setting aspect ratio
			if (h <= 0) 
			{
				h = 1;            
			}

			if (w <= 0) 
			{
				w = 1;
			}

			width = w;
			height = h;

			Display();
        }

        /// <summary>
        /// Callback - Process special key (like arrow or function keys) user input.
        /// </summary>
        /// <param name="value">An integer-value for the pressed key.</param>
        private static void Special(int value, int x, int y)
        {
			Log.Trace(value, x, y);
        
			// For example, the left arrow arrives as 256 + GLUT_KEY_LEFT, matching
			// KeyToInt("LEFT").
			UserControl.EvaluateKey(256 + value);
			Redraw(false);
        }        
    }
}
