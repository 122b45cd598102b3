/*
 * Exits the process with code zero when this keyboard action runs.
 */
using System;

namespace Oaip.Control.Functions.Keyboard
{
	public class Quit : KeyboardFunction
	{
		public override void Action(Oaip.Picture.PictureCache cache)
		{
			Log.Trace(cache);
			System.Environment.Exit(0);
		}
	}
}
