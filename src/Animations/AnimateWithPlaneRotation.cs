/*
 * Animates a picture change as a half turn in the picture plane, through
 * PictureChangeAnimation.AnimateChange with RotatePlaneEffect.
 */
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Animations
{
	/// <summary>
	/// Animates a picture change with a rotation in plane.
	/// </summary>
	public class AnimateWithPlaneRotation : Animation
	{
		public static void Animate(double direction, PictureCache pictureCache, Animation.ManipulatePicture action, PictureChangeAnimation.AnimationReadyCallback callback)
		{		
			Log.Trace(direction, pictureCache, action, callback);
			// The four angles go from the current plane angle to that angle plus 180 times
			// direction, hold there, then come back. At angle 0 with direction 1 they are 0, 180,
			// 180, 0.
			PictureChangeAnimation.AnimateChange(typeof(RotatePlaneEffect), action, (float)pictureCache.Picture.PositionRotatePlane, (float)(pictureCache.Picture.PositionRotatePlane + (180 * direction)), (float)(pictureCache.Picture.PositionRotatePlane + (180 * direction)), (float)pictureCache.Picture.PositionRotatePlane, pictureCache, 30, 300, callback);
		}
	}
}
