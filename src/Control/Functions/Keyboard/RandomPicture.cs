using System;
using Oaip.Animations;
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> gets a random picture. </summary>
	public class RandomPicture : KeyboardFunction
	{
        /// <summary> gets a random picture. </summary>
        public override void Action(PictureCache cache) 
		{
            Log.Trace(cache);
            // Nothing happens when no picture is loaded; otherwise the new picture is picked while
            // the screen is dark.
            if (!CurrentPicture.IsNull()) AnimateWithGamma.Animate(1, cache, new Animation.ManipulatePicture(cache.RandomPicture), null);
        }
	}
}
