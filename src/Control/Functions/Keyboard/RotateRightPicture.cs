using System;
using Tao.OpenGl;
using Oaip.Picture;
using Oaip.Animations;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> Rotates the picture 90 degree to the right </summary>
	public class RotateRightPicture : KeyboardFunction
	{
        /// <summary> Rotates the picture 90 degree to the right </summary>
        public override void Action(PictureCache cache) 
		{
            Log.Trace(cache);
            if (!CurrentPicture.IsNull()) {
                // Turning right subtracts 90 degrees, so the angle goes down by 90 for each press
                // and is never wrapped.
                PictureAnimation.AnimatePicture(typeof(RotatePlaneEffect), (float) CurrentPicture.Get().PositionRotatePlane, (float) (CurrentPicture.Get().PositionRotatePlane - 90), 10, 50);
            }
        }
	}
}
