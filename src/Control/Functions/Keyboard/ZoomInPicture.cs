using System;
using Oaip.Picture;
using Oaip.Animations;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> zooms in on the given picture </summary>
	public class ZoomInPicture : KeyboardFunction
	{
        /// <summary> zooms in on the given picture </summary>
        public override void Action(PictureCache cache)
		{
            Log.Trace(cache);
            if (!CurrentPicture.IsNull()) {
                // Zooming in lowers PositionZoom by 1, so a smaller value means a larger picture.
                PictureAnimation.AnimatePicture(typeof(ZoomEffect), (float) CurrentPicture.Get().PositionZoom, (float) (CurrentPicture.Get().PositionZoom - 1), 10, 50);
            }
        }
	}
}
