using System;
using Oaip.Animations;
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> deletes current picture from harddrive. </summary>
	public class DeletePicture : KeyboardFunction
	{
        /// <summary> deletes current picture from harddrive. </summary>
        public override void Action(PictureCache cache) 
		{
            Log.Trace(cache);
            // The delete runs in the middle of the vertical-flow animation, and only when a
            // picture is loaded.
            if (!CurrentPicture.IsNull()) AnimateWithVerticalFlow.Animate(1, cache, new Animation.ManipulatePicture(cache.DeletePicture), null);
        }
	}
}
