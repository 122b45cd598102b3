using System;
using Oaip.Picture;

namespace Oaip.Animations
{
	/// <summary>
	/// Animiert vertikale Fahrt
	/// </summary>
	public class AnimateWithVerticalFlow : Animation
	{
		/// <summary>
		/// Animiert vertikale Fahrt
		/// </summary>
		/// <param name="direction">Gibt an, ob der Anflug von oben oder unten her erfolgt</param>
		/// <param name="pictureCache">Picturecache für effekte</param>
		/// <param name="action">OnscreenMenu-Infos</param>
		/// <param name="callback">Funktion, die beim Beenden aufgerufen wird</param>
		public static void Animate(double direction, PictureCache pictureCache, Animation.ManipulatePicture action, PictureChangeAnimation.AnimationReadyCallback callback)
		{
			Log.Trace(direction,pictureCache,action,callback);
			//schwankt pro Bildlänge/Zoomwert
			float flowDistance=(float)(2.333*Math.Pow(2,pictureCache.Picture.PositionZoom)*direction);
			PictureChangeAnimation.AnimateChange(typeof(Effects.MoveVerticalEffect),
				action,(float)pictureCache.Picture.PositionVertical,flowDistance,-flowDistance,0,pictureCache,
				10,100,callback);
		}
	}
}
