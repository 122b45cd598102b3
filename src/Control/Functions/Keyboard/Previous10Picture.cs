/*
 * Runs the previous-ten-pictures change, animated as a vertical rotation, when the cache holds a
 * picture.
 */
using System;
using Oaip.Picture;
using Oaip.Animations;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary>
	/// Show previous 10 picture
	/// </summary>
	public class Previous10Picture : KeyboardFunction
	{
		public override void Action(PictureCache cache)
		{
			Log.Trace(cache);
			if (cache.Picture != null) 
			{
				// Direction -1 turns the opposite way to Next10Picture, so from a start of 0 the
				// middle angles become -90 and 90.
				AnimateWithVerticalRotation.Animate(-1, cache, new Animation.ManipulatePicture(cache.Previous10Picture), null);
			}
		}		
	}
}
