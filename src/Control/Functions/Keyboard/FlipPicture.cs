/*
 * Adds 180 to the loaded picture's plane rotation, animated in 10 steps through RotatePlaneEffect,
 * and does nothing while no picture is loaded.
 */
using System;
using Oaip.Animations;
using Oaip.Animations.Effects;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard
{
	public class FlipPicture : KeyboardFunction
	{
		public override void Action(Picture.PictureCache cache)
		{
			Log.Trace(cache);
			if (!CurrentPicture.IsNull())
			{
				PictureAnimation.AnimatePicture(typeof(RotatePlaneEffect),(float)CurrentPicture.Get().PositionRotatePlane,(float)CurrentPicture.Get().PositionRotatePlane+180,10,50);
			}
		}
	}
}
