using System;
using Tao.FreeGlut;
using Oaip.Picture;
using static Oaip.Config.XMLFile;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> toggles between a fullscreen and window mode. </summary>
	public class FullScreen : KeyboardFunction
	{
        /// <summary>
        /// The state is static and shared by all instances, and it starts as windowed.
        /// </summary>
        private static bool fullscreen = false;

        public FullScreen() {
            // When the setting asks for it, the constructor calls the toggle once, so the window
            // starts in full-screen mode.
            if (Configuration.Bool("Screen", "StartFullScreen")) Action(null);
        }

        /// <summary> toggles between a fullscreen and window mode. </summary>
		public override void Action(PictureCache cache)
		{
            Log.Trace();
            if (fullscreen) {
                // Leaving full screen always sets a fixed 800x600 window at 50,50, not the size
                // the window had before.
                Glut.glutPositionWindow(50, 50);
                Glut.glutReshapeWindow(800, 600);
                Glut.glutShowWindow();
                fullscreen = false;
            } else {
                Glut.glutFullScreen();
                fullscreen = true;
            }
		}
	}
}
