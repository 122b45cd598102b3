using System;

namespace Oaip.Picture.Picturetypes
{
	/// <summary>
	/// Handler for BMP pictures
	/// </summary>
	public class BMP : TypeHandler 
	{
		/// <summary>
		/// Extensions are lower case without a dot, matching the lookup key built in
		/// GetHandlerForFile.
		/// </summary>
		public override string[] FileExtensions()
		{
			Log.Trace();
			return new String[] {"bmp"};
		}
	}
}
