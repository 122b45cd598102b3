using System;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard
{
	/// <summary>
	/// Reset the view of the current picture
	/// </summary>
	public class ResetView : KeyboardFunction
	{
		public override void Action(PictureCache cache)
		{
			Log.Trace(cache);
			if (!CurrentPicture.IsNull())
			{
                // No animation here, so the view is redrawn at once.
                CurrentPicture.Get().Reset();
                OAIP.Redraw(false);
			}
		}		
	}
}
