/*
 * Starts or stops a slide show for the loaded picture cache when the key is pressed.
 */
using System;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard
{
	public class ToggleSlideShow : KeyboardFunction
	{
		private SlideShow slideShow;

		public override void Action(Picture.PictureCache cache)
		{
			Log.Trace(cache);
			if (!CurrentPicture.IsNull())
			{
				// The slide show is built on the first press with this cache and the
				// Preferences/SlideShowTime interval, and later presses reuse it unchanged.
				if (slideShow==null)
				{
					slideShow=new SlideShow();
					slideShow.pictureCache=cache;
					slideShow.interval=Config.XMLFile.Configuration.Int("Preferences","SlideShowTime");
				}
				slideShow.ToggleSlideShow();
			}
		}
	}
}
