/*
 * Animates a decrease of the loaded picture's vertical position over 7 steps, with the distance
 * scaled by the zoom level.
 */
using System;
using Oaip.Animations;
using Oaip.Animations.Effects;
using Oaip.Control.Functions;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard
{
	public class MoveUp : KeyboardFunction
	{
		public override void Action(PictureCache cache)
		{
			Log.Trace(cache);
			if (!CurrentPicture.IsNull())
			{
				// The distance is 0.1·2^zoom, so zoom 0 moves 0.1 and zoom 2 moves 0.4.
				double relativeVerticalMove=0.1*Math.Pow(2,CurrentPicture.Get().PositionZoom);
				PictureAnimation.AnimatePicture(typeof(MoveVerticalEffect),(float)CurrentPicture.Get().PositionVertical,(float)(CurrentPicture.Get().PositionVertical-relativeVerticalMove),7,50);
			}
		}
	}
}
