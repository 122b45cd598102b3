using System;
using Oaip.Animations;
using Oaip.Picture;

namespace Oaip.Control.Functions.Mouse
{
	/// <summary>
	/// Verschiebt das Bild mit der linken Maustaste
	/// </summary>
	public class PictureMoving : IMouseFunction
	{
		public void Init()
		{
			Log.Trace();
		}

		public void Start()
		{
			Log.Trace();
		}

		public void Stop()
		{
			Log.Trace();
		}

		/// <summary>
		/// Verschiebt das Bild um die Mausbewegung; in der Tiefe 2^Zoom ist das Fenster 8/3*2^Zoom breit
		/// und 2*2^Zoom hoch, so folgt das Bild dem Mauszeiger
		/// </summary>
		public void Move()
		{
			Log.Trace();
			if (!CurrentPicture.IsNull())
			{
				Picture.Picture cp = CurrentPicture.Get();
				double depth = Math.Pow(2, cp.PositionZoom);
				cp.PositionHorizontal -= MouseStatus.GetXMovement() * 8.0 / 3.0 * depth / OAIP.width;
				cp.PositionVertical += MouseStatus.GetYMovement() * 2.0 * depth / OAIP.height;
				PictureAnimation.DelayedRedraw();
			}
		}

		public void Display()
		{
			Log.Trace();
		}
	}
}
