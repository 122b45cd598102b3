/*
 * Routes integer key codes from the GLUT keyboard, special-key and context-menu callbacks to
 * registered keyboard functions. Init stores the picture cache and registers each function under
 * the key codes it reports, adding a context-menu entry for its first key. So Init must run after
 * the GLUT menu is created and before any EvaluateKey call. EvaluateKey first lets the on-screen
 * menu take its navigation keys, then calls the function mapped to the key. Special keys share the
 * code space by being offset by 256, which KeyToInt mirrors for named keys.
 */
using System;
using System.Collections;
using Oaip.Picture;
using Oaip.Config.Localizer;
using Oaip.Control.Functions;
using static Oaip.Config.XMLFile;
using Tao.FreeGlut;

namespace Oaip
{
	/// <summary>
	/// Enables OAIP to handle user commands from keyboard
	/// </summary>
	public class UserControl
	{
        private delegate void Call(PictureCache cache);

		/// <summary>
		/// Maps a key code to an IKeyboardFunction. When two functions claim the same key the one
		/// registered later wins, so the order in Init matters.
		/// </summary>
		private static Hashtable mappings = new Hashtable();
        private static PictureCache pictureCache;

        /// <summary>
        /// Initialize all functions
        /// </summary>
        public static void Init(PictureCache pCache)
        {
			Log.Trace(pCache);
            pictureCache = pCache;

            Register(new Control.Functions.Keyboard.ChangeFilter());
            Register(new Control.Functions.Keyboard.ZoomInPicture());
            Register(new Control.Functions.Keyboard.ZoomOutPicture());
            Register(new Control.Functions.Keyboard.NextPicture());
            // In read-only mode DeletePicture is never registered, so its keys stay unmapped and
            // it gets no menu entry.
            if (!Configuration.Bool("Preferences", "ReadOnly"))
            {
                Register(new Control.Functions.Keyboard.DeletePicture());
            }
            Register(new Control.Functions.Keyboard.PreviousPicture());
            Register(new Control.Functions.Keyboard.ResetView());
            Register(new Control.Functions.Keyboard.RescanDirectory());
            Register(new Control.Functions.Keyboard.RandomPicture());
            Register(new Control.Functions.Keyboard.RotateLeftPicture());
            Register(new Control.Functions.Keyboard.RotateRightPicture());
            Register(new Control.Functions.Keyboard.FlipPicture());
            Register(new Control.Functions.Keyboard.ToggleSlideShow());
            Register(new Control.Functions.Keyboard.FullScreen());
            Register(new Control.Functions.Keyboard.MoveLeft());
            Register(new Control.Functions.Keyboard.MoveRight());
            Register(new Control.Functions.Keyboard.MoveUp());
            Register(new Control.Functions.Keyboard.MoveDown());
			Register(new Control.Functions.Keyboard.Next10Picture());
			Register(new Control.Functions.Keyboard.Previous10Picture());
			Register(new Control.Functions.Keyboard.ToggleOnScreenMenu());
			Register(new Control.Functions.Keyboard.ToggleOnScreenInfo());
            Register(new Control.Functions.Keyboard.Quit());
        
			Configuration.Save();
        }

		/// <summary>
		/// Converts a configured key name to the code EvaluateKey receives. A single character maps
		/// to its character code, so "B" gives 66 and "b" gives 98. Named GLUT special keys get 256
		/// added to match the Special callback, a few control keys use their ASCII codes, and any
		/// other name, including an empty string, gives 0.
		/// </summary>
		private static int KeyToInt(string keyName) 
		{
			Log.Trace(keyName);
        
			if (keyName.Length == 1)
			{
				return keyName[0];
			}
			else
			{
				switch (keyName)
				{
					case "LEFT":
						return 256 + Glut.GLUT_KEY_LEFT;
					case "RIGHT":
						return 256 + Glut.GLUT_KEY_RIGHT;
					case "UP":
						return 256 + Glut.GLUT_KEY_UP;
					case "DOWN":
						return 256 + Glut.GLUT_KEY_DOWN;
					case "PAGE_UP":
						return 256 + Glut.GLUT_KEY_PAGE_UP;
					case "PAGE_DOWN":
						return 256 + Glut.GLUT_KEY_PAGE_DOWN;
					case "F1":
						return 256 + Glut.GLUT_KEY_F1;
					case "F2":
						return 256 + Glut.GLUT_KEY_F2;
					case "F3":
						return 256 + Glut.GLUT_KEY_F3;
					case "F4":
						return 256 + Glut.GLUT_KEY_F4;
					case "F5":
						return 256 + Glut.GLUT_KEY_F5;
					case "F6":
						return 256 + Glut.GLUT_KEY_F6;
					case "F7":
						return 256 + Glut.GLUT_KEY_F7;
					case "F8":
						return 256 + Glut.GLUT_KEY_F8;
					case "F9":
						return 256 + Glut.GLUT_KEY_F9;
					case "F10":
						return 256 + Glut.GLUT_KEY_F10;
					case "F11":
						return 256 + Glut.GLUT_KEY_F11;
					case "F12":
						return 256 + Glut.GLUT_KEY_F12;
					case "HOME":
						return 256 + Glut.GLUT_KEY_HOME;
					case "END":
						return 256 + Glut.GLUT_KEY_END;
					case "INSERT":
						return 256 + Glut.GLUT_KEY_INSERT;
					case "SPACE":
						return 32;
					case "BACKSPACE":
						return 8;
					case "DEL":
						return 127;
					case "ESC":
						return 27;
					case "ENTER":
						return 13;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Returns the code of the key configured for the given binding (for example when bound to B it returns 66)
		/// </summary>
		/// <param name="binding">The binding name</param>
		/// <returns>the int value for the bound key</returns>
		public static int BindingToInt(string binding)
		{
			Log.Trace(binding);
        
			// The binding is read from the Bindings section on every call rather than cached.
			return KeyToInt(Configuration.String("Bindings", binding));
		}

        /// <summary>
        /// Register a keyboard function - makes function available via key- and context-menu
        /// </summary>
        /// <param name="function">The keyboard function</param>
        private static void Register(Control.Functions.IKeyboardFunction function)
        {
			Log.Trace(function);
            foreach (int key in function.GetKeyboardMapping())
            {
                mappings[key] = function;
            }

            // The loop breaks after its first key, so only that key gets a menu entry. Choosing
            // that entry sends the key back through Menu to EvaluateKey, which reaches this
            // function. A function with no keys gets neither a mapping nor an entry.
            foreach (int key in function.GetKeyboardMapping())
            {
                RegisterContextMenu(key, function.MenuName());
                break;
            }
        }

        /// <summary>
        /// Register a context menu for the given function
        /// </summary>
        /// <param name="menu">The menu text</param>
        /// <param name="key">The key for the menu entry</param>
        private static void RegisterContextMenu(int key, string menu)
        {
			Log.Trace(key, menu);
            // An empty menu name leaves the function reachable by key only.
            if (menu != "")
            {
                Glut.glutAddMenuEntry(menu, key);
            }
        }



        /// <summary>
        /// Evaluate a key - if a function is stored for the given key, it is called
        /// </summary>
        /// <param name="key">The key</param>
        public static void EvaluateKey(int key)
        {
			Log.Trace(key);
            // While the on-screen menu is shown, its navigation bindings are checked first and
            // return early, so they take precedence over any function bound to the same key.
            if (OnscreenMenu.MenuShown)
            {
				if (key == BindingToInt("OnScreenMenuUp"))
				{
					OnscreenMenu.KeyUp();
					return;
				}
				else if (key == BindingToInt("OnScreenMenuDown"))
				{
					OnscreenMenu.KeyDown();
					return;
				}
				else if (key == BindingToInt("OnScreenMenuLoadPictures"))
				{
					// Loads the directory selected in the menu, then closes the menu by calling
					// the function bound to ToggleOnScreenMenu.
					pictureCache.RescanDirectory(OnscreenMenu.GetSelectedPath(), true);
					CallKeyboardFunction(BindingToInt("ToggleOnScreenMenu"));
					return;
				}
				else if (key == BindingToInt("OnScreenMenuEnter"))
				{
					OnscreenMenu.KeyEnter();
					return;
				}
				else if (key == BindingToInt("OnScreenMenuQuit"))
				{
					CallKeyboardFunction(BindingToInt("ToggleOnScreenMenu"));
					return;
				}
				else if (key != BindingToInt("ToggleOnScreenMenu") && key != BindingToInt("Quit"))
				{
					return;
				}
			}

			if (mappings.ContainsKey(key))
			{
				CallKeyboardFunction(key);
			}
			else
			{
				// An unmapped key is only logged.
				Log.Info("No key binding found!");
			}
        }

        /// <summary>
        /// Expects the key to be present in mappings; the general path in EvaluateKey checks this
        /// before calling.
        /// </summary>
        private static void CallKeyboardFunction(int key)
        {
			Log.Trace(key);
            ((Control.Functions.IKeyboardFunction)mappings[key]).Action(pictureCache);
        }
	}
}
