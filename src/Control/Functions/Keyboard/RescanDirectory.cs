using System;
using Oaip.Animations;
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard {
    /// <summary> rescans the current directory of the picture for picture files </summary>
    public class RescanDirectory : KeyboardFunction
    {
        /// <summary> rescans the current directory of the picture for picture files </summary>
        public override void Action(PictureCache cache) {
            Log.Trace(cache);
            // The rescan runs in the middle of a plane-rotation change, so the picture it gives is
            // shown as the animation ends.
            if (!CurrentPicture.IsNull()) AnimateWithPlaneRotation.Animate(1, cache, new Animation.ManipulatePicture(cache.RescanDirectory), null);
        }
    }
}
