using System;
using Oaip.Animations;
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> gets the next picture from current image cache. </summary>
	public class NextPicture : KeyboardFunction
	{
        /// <summary> gets the next picture from current image cache. </summary>
        public override void Action(PictureCache cache) 
		{
            Log.Trace(cache);
            // The direction value -1 lets the picture flow the other way than PreviousPicture.
            if (!CurrentPicture.IsNull()) AnimateWithHorizontalFlow.Animate(-1, cache, new Animation.ManipulatePicture(cache.NextPicture), null);
        }
	}
}
