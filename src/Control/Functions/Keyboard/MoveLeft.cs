using System;
using Oaip.Animations;
using Oaip.Animations.Effects;
using Oaip.Control.Functions;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard
{
	public class MoveLeft : KeyboardFunction
	{
		public override void Action(PictureCache cache)
		{
			Log.Trace(cache);
			if (!CurrentPicture.IsNull())
			{
				// The other way than MoveRight: the position grows.
				double relativeHorizontalMove=0.1*Math.Pow(2,cache.Picture.PositionZoom);
				PictureAnimation.AnimatePicture(typeof(MoveHorizontalEffect),(float)CurrentPicture.Get().PositionHorizontal,(float)(CurrentPicture.Get().PositionHorizontal+relativeHorizontalMove),7,50);
			}
		}
	}
}
