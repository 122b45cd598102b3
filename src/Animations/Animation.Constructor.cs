
namespace Oaip.Animations
{
	/// <summary>
	/// This class does not really have a purpose. 
	/// </summary>
	public partial class Animation
	{
		public Animation()
		{
			Log.Trace();
		}


	}
}
