/*
 * Adds 90 to the loaded picture's plane rotation, animated in 10 steps through RotatePlaneEffect,
 * and ignores the key while no picture is loaded.
 */
using System;
using Oaip.Animations;
using Oaip.Animations.Effects;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard
{
	public class RotateLeftPicture : KeyboardFunction
	{
		public override void Action(PictureCache cache)
		{
			Log.Trace(cache);
			if (!CurrentPicture.IsNull())
			{
				PictureAnimation.AnimatePicture(typeof(RotatePlaneEffect),(float)CurrentPicture.Get().PositionRotatePlane,(float)CurrentPicture.Get().PositionRotatePlane+90,10,50);
			}
		}
	}
}
