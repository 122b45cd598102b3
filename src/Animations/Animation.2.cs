using OAIP;

namespace Oaip.Animations
{
	/// <summary>
	/// This class does not really have a purpose. 
	/// </summary>
	public class Animation
	{
		/// <summary>
		/// This applies one interpolated effect value to a picture.
		/// </summary>
		public delegate void ManipulatePicture(float effectValue, Oaip.Picture.Picture picture);

		public Animation()
		{
			Log.Trace();
		}


	}
}
