using System;

using Oaip.Picture;

namespace Oaip.Animations
{
	public class AnimateWithHorizontalFlow : Animation
	{
					/// <summary>
	        /// Runs the animation with both the effect and the picture. 
	        /// </summary>
		public static void Animate(double direction, PictureCache pictureCache, 
				ManipulatePicture action, PictureChangeAnimation.AnimationReadyCallback callback)
		{
			Log.Trace(direction, pictureCache, action, callback);
			// The slide distance grows with 2^zoom, so zoom 1 and direction 1 give 6. The picture
			// leaves on one side, enters from the other and ends at 0.
			float displacement = (float)(3 * Math.Pow(2, pictureCache.Picture.PositionZoom) * direction);
			// Determine flow
			PictureChangeAnimation.AnimateChange(typeof(Effects.MoveHorizontalEffect),
				action, 
				(float)pictureCache.Picture.PositionHorizontal, 
				displacement, 
				-displacement,
				0f, // final position
				pictureCache, 10, 100, callback);
		}

	}
}
