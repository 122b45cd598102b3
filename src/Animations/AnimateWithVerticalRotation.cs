/*
 * Animates a picture change as a vertical rotation, through PictureChangeAnimation.AnimateChange
 * with RotateVerticalEffect.
 */
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Animations
{
	/// <summary>
	/// Animates a picture change with a vertical rotation.
	/// </summary>
	public class AnimateWithVerticalRotation : Animation
	{
		public static void Animate(double direction, PictureCache pictureCache, Animation.ManipulatePicture action, PictureChangeAnimation.AnimationReadyCallback callback)
		{		
			Log.Trace(direction, pictureCache, action, callback);		
			// Unlike the plane rotation, the two middle values lie on opposite sides: the current
			// angle plus, then minus, 90 times direction. At 0 with direction 1 the values are 0,
			// 90, -90, 0.
			PictureChangeAnimation.AnimateChange(typeof(RotateVerticalEffect), action, (float)pictureCache.Picture.PositionRotateVertical, (float)(pictureCache.Picture.PositionRotateVertical + (90 * direction)), (float)(pictureCache.Picture.PositionRotateVertical - (90 * direction)), (float)pictureCache.Picture.PositionRotateVertical, pictureCache, 30, 300, callback);
		}
	}
}
