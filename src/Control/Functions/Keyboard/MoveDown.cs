/*
 * Raises the current picture's vertical position by a zoom-scaled step in a 7-step, 50 ms
 * animation; it does nothing when no picture is loaded.
 */
using System;
using Oaip.Picture;
using Oaip.Animations;
using Oaip.Animations.Effects;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary> Moves the picture down. </summary>
	public class MoveDown : KeyboardFunction
	{
		/// <summary> Moves the picture down. </summary>
		public override void Action(PictureCache cache)
		{
            Log.Trace(cache);
            if (!CurrentPicture.IsNull()) {
			    // The step doubles with each zoom level: PositionZoom 0 gives 0.1, 1 gives 0.2 and
			    // -1 gives 0.05.
			    double moveSize = 0.1 * Math.Pow(2, CurrentPicture.Get().PositionZoom);
                PictureAnimation.AnimatePicture(typeof(MoveVerticalEffect), (float) CurrentPicture.Get().PositionVertical, (float) (CurrentPicture.Get().PositionVertical + moveSize), 7, 50);
            }
		}
	}
}
