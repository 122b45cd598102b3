/*
 * Animates the current picture's zoom one step up with ZoomEffect, if a current picture exists.
 */
using System;

using Oaip.Picture;
using Oaip.Animations.Effects;
using Oaip.Animations;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary>
	/// Zoom-Out
	/// </summary>
	public class ZoomOutPicture : KeyboardFunction
	{		
		public override void Action(PictureCache cache)
		{        
			Log.Trace(cache);
			if (!CurrentPicture.IsNull()) 
			{
				// Picture.DisplayPicture draws at depth -2^zoom, so going from zoom 0 to 1 moves
				// the picture from -1 to -2 and it appears smaller.
				PictureAnimation.AnimatePicture(typeof(ZoomEffect), (float)CurrentPicture.Get().PositionZoom, (float)CurrentPicture.Get().PositionZoom+1, 10, 50);				
			}			
		}
	}
}
