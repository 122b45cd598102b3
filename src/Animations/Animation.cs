using System;
using Oaip.Animations.Effects;
using Oaip.Control.Functions;
using Oaip.Picture;
using Oaip.Animations;

namespace Oaip.Animations
{
	/// <summary>
	/// Abstrakte Klasse um Bilder mit verschiedenen Effektgruppen zu skalieren.
	/// </summary>
	/// <remarks>
	/// Jede Animation bekommt ein Flag, ob zu Beginn ein Reset durchgeführt werden soll oder nicht.
	/// Wenn nein, können dadurch holpernde Effekten verhindert werden. Die Auswahl der Animation erfolgt per Zufall.
	/// Alle Animationen unterteilen sich von den Äquivalenzklassen her in vier Haupttypen:
	/// - Positionsangepasste Animationen
	/// - Rotationsangepasste Animationen
	/// - Zoomangepasste Animationen
	/// - Farbangepasste Animationen
	/// </remarks>
	public partial class Animation
	{
		private static Random random=new Random();

		/// <summary>
		/// Funktionszeiger zum Verändern des Bildes
		/// </summary>
		public delegate void ManipulatePicture(bool noreset);

		/// <summary>
		/// Führt eine per Zufall gewählte Animation aus.
		/// </summary>
		/// <param name="pictureCache">Bild dem die Animation angehängt wird</param>
		/// <param name="action">Bilder-Informationen, die angezeigt werden sollen, falls so gewünscht</param>
		/// <param name="callback">Funktion, die aufgerufen wird, sobald die Animation beendet ist</param>
		public static void RandomAnimate(PictureCache pictureCache, ManipulatePicture action, PictureChangeAnimation.AnimationReadyCallback callback)
		{
			Log.Trace(pictureCache,action,callback);
			// Next(0,7) picks from 0 to 6, one number for each case below.
			int animation=random.Next(0,7);
			// Gives -1 or +1, which picks the side the animation comes from.
			double direction=Math.Pow(-1,random.Next(0,2));
			switch (animation)
			{
				case 0:
					AnimateWithHorizontalFlow.Animate(direction,pictureCache,action,callback);
					break;
				case 1:
					AnimateWithVerticalFlow.Animate(direction,pictureCache,action,callback);
					break;
				case 2:
					AnimateWithZoom.Animate(direction,pictureCache,action,callback);
					break;
				case 3:
					AnimateWithVerticalRotation.Animate(direction,pictureCache,action,callback);
					break;
				case 4:
					AnimateWithHorizontalRotation.Animate(direction,pictureCache,action,callback);
					break;
				case 5:
					AnimateWithPlaneRotation.Animate(direction,pictureCache,action,callback);
					break;
				case 6:
					// The gamma animation always gets direction 0, so the random direction is
					// ignored here.
					AnimateWithGamma.Animate(0,pictureCache,action,callback);
					break;
			}
		}
	}
}
