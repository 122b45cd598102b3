/*
 * Switches the loaded picture's texture filter between linear and nearest on each press; the field
 * starts at linear, so the first press selects nearest.
 */
using System;
using Tao.OpenGl;
using Oaip.Picture;

namespace Oaip.Control.Functions.Keyboard
{
	public class ChangeFilter : KeyboardFunction
	{
		private int filter=Gl.GL_LINEAR;

		public override void Action(PictureCache cache)
		{
			Log.Trace(cache);
			if (!CurrentPicture.IsNull()) //nur wenn ein Bild geladen wurde
			{
				if (filter==Gl.GL_NEAREST)
					filter=Gl.GL_LINEAR;
				else
					filter=Gl.GL_NEAREST;

				cache.ChangePictureFilter(filter);
			}
		}
	}
}
