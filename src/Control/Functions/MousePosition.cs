namespace Oaip.Control.Functions
{
	/// <summary>
	/// Speicher für Mouselocations
	/// </summary>
	public class MousePosition
	{
		/// <summary>
		/// Pixel coordinates measured from the top-left corner, as GLUT reports them.
		/// </summary>
		public int X;
		public int Y;
	}
}
