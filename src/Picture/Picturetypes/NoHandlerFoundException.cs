using System;

namespace Oaip.Picture.Picturetypes
{
	/// <summary>
	/// Wird ausgelöst, falls der TypeHandler nicht für das Format ausgelegt ist.
	/// </summary>
	public class NoHandlerFoundException : Exception
	{
		public NoHandlerFoundException(string text) : base(text)
		{
			// Trace records only the message text of the exception.
			Log.Trace(text);
		}
	}
}
