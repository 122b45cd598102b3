using Oaip.Picture;

namespace Oaip.Animations
{
	public class AnimateWithHorizontalRotation : Animation
	{
        /// <summary>
        /// Runs the animation with both the effect and the picture. 
        /// </summary>
		public static void Animate(double direction, PictureCache pictureCache, 
				ManipulatePicture action, PictureChangeAnimation.AnimationReadyCallback callback)
		{
			Log.Trace(direction, pictureCache, action, callback);
			// The picture turns 90 degrees times direction, is swapped, enters from the opposite
			// 90 degrees and ends at its starting rotation.
			PictureChangeAnimation.AnimateChange(typeof(Effects.RotateHorizontalEffect),
				action, 
				(float)pictureCache.Picture.PositionRotateHorizontal, 
				(float)(pictureCache.Picture.PositionRotateHorizontal + 90 * direction), 
				(float)(pictureCache.Picture.PositionRotateHorizontal - 90 * direction),
				(float)pictureCache.Picture.PositionRotateHorizontal, // final position of rotation
				pictureCache, 30, 300, callback);
		}
	}
}
