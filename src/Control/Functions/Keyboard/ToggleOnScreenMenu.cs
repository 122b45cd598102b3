/*
 * Flips the shared OnscreenMenu.MenuShown flag. Opening clears the menu, lists the cache's
 * directory and redraws; closing reprints the picture information only when the
 * Screen/ShowOnScreenInfo setting is on.
 */
using System;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard {
    /// <summary> shows a menu on the screen. </summary>
    public class ToggleOnScreenMenu : KeyboardFunction {
        /// <summary> shows a menu on the screen. </summary>
        public override void Action(PictureCache cache) {
            Log.Trace(cache);
            // While this flag is set, ToggleOnScreenInfo returns without doing anything.
            OnscreenMenu.MenuShown = !OnscreenMenu.MenuShown;
            if (OnscreenMenu.MenuShown) {
                OnscreenMenu.Clear();
                OnscreenMenu.FontSize = 25;
                OnscreenMenu.HighLightLine = 1;
                OnscreenMenu.SetCurrentPath(cache.GetPath());
                OnscreenMenu.PrintDirectory();
                OAIP.Redraw(false);
            } else {
                if (Config.XMLFile.Configuration.Bool("Screen", "ShowOnScreenInfo")) {
                    OnscreenMenu.PrintPictureInformations(CurrentPicture.Get());
                }
            }
        }
    }
}
