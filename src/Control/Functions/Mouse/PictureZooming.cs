using Oaip.Control.Functions.Keyboard;

namespace Oaip.Control.Functions.Mouse
{
	/// <summary>
	/// Zoomt das Bild mit dem Mausrad, je Schritt wie die Tasten zum Zoomen
	/// </summary>
	public class PictureZooming
	{
		private ZoomInPicture zoomIn = new ZoomInPicture();

		private ZoomOutPicture zoomOut = new ZoomOutPicture();

		public void Init()
		{
			Log.Trace();
		}

		public void Display()
		{
			Log.Trace();
		}

		/// <summary>
		/// Die Zoomfunktionen brauchen den Picturecache nicht, ohne Bild tun sie nichts
		/// </summary>
		public void ZoomIn()
		{
			Log.Trace();
			zoomIn.Action(null);
		}

		public void ZoomOut()
		{
			Log.Trace();
			zoomOut.Action(null);
		}
	}
}
