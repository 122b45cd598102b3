using System;
using Oaip.Picture;
using static Oaip.Config.XMLFile;

namespace Oaip.Control.Functions.Keyboard {
    /// <summary> toggles the on screen information that usually are displayed under the image </summary>
    public class ToggleOnScreenInfo : KeyboardFunction {
        public override void Action(PictureCache cache) {
            Log.Trace(cache);
            // The toggle is ignored while the menu is open, because the menu uses that screen
            // area.
            if (OnscreenMenu.MenuShown) return;
            bool on = !Configuration.Bool("Screen", "ShowOnScreenInfo");
            if (on) OnscreenMenu.PrintPictureInformations(CurrentPicture.Get());
            // The new state is saved to the file at once, so it lasts after a restart.
            Configuration.SetValue("Screen", "ShowOnScreenInfo", on);
            Configuration.Save();
        }
    }
}
