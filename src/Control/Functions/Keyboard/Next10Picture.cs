/*
 * Runs the next-ten-pictures change, animated as a vertical rotation, when the cache holds a
 * picture.
 */
using System;
using Oaip.Picture;
using Oaip.Animations;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary>
	/// Show the next 10 picture
	/// </summary>
	public class Next10Picture : KeyboardFunction
	{
		public override void Action(PictureCache cache)
		{
			Log.Trace(cache);
			if (cache.Picture != null) 
			{
				// Direction 1 sets the turn, cache.Next10Picture is passed as the action, and no
				// callback is given.
				AnimateWithVerticalRotation.Animate(1, cache, new Animation.ManipulatePicture(cache.Next10Picture), null);
			}			
		}		
	}
}
