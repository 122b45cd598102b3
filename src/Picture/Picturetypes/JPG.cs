namespace Oaip.Picture.Picturetypes
{
	/// <summary>
	/// Behandlung der Bildtypen JPEG/JPG
	/// </summary>
	public class JPG : TypeHandler
	{
		/// <summary>
		/// Gibt die Extensions für JPEG wieder
		/// </summary>
		/// <returns>jpg und jpeg</returns>
		public override string[] FileExtensions()
		{
			Log.Trace();
			// Extensions are given lower-case and without the dot, the form GetImages compares
			// against.
			return new string[]{"jpg","jpeg"};
		}
	}
}
