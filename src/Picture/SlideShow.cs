using Tao.FreeGlut;
using Oaip.Animations;

namespace Oaip.Picture
{
	/// <summary>
	/// Zeigt, solange sie läuft, nach jedem Intervall das nächste Bild mit einer zufälligen Animation
	/// </summary>
	public class SlideShow
	{
		public PictureCache pictureCache;

		/// <summary>
		/// Zeit zwischen zwei Bildern in Millisekunden
		/// </summary>
		public int interval;

		private bool running = false;

		/// <summary>
		/// Jeder Start bekommt eine neue Nummer, so endet der Timer eines früheren Starts
		/// </summary>
		private int run = 0;

		/// <summary>
		/// Startet oder beendet die Diashow
		/// </summary>
		public void ToggleSlideShow()
		{
			Log.Trace();
			running = !running;
			if (running)
			{
				run++;
				Timer.Register(interval, new Glut.TimerCallback(ShowNextPicture), run);
			}
		}

		private void ShowNextPicture(int value)
		{
			Log.Trace(value);
			if (running && value == run)
			{
				Animation.RandomAnimate(pictureCache, new Animation.ManipulatePicture(pictureCache.NextPicture), null);
				Timer.Register(interval, new Glut.TimerCallback(ShowNextPicture), run);
			}
		}
	}
}
