using System;
using Oaip.Animations;
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> gets the previous picture from current image cache. </summary>
	public class PreviousPicture : KeyboardFunction
	{
        /// <summary> gets the previous picture from current image cache. </summary>
        public override void Action(PictureCache cache) 
		{
            Log.Trace(cache);
            // The direction value 1 is passed on to the horizontal-flow helper.
            if (!CurrentPicture.IsNull()) AnimateWithHorizontalFlow.Animate(1, cache, new Animation.ManipulatePicture(cache.PreviousPicture), null);
        }
	}
}
