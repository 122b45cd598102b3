namespace Oaip.Animations.Effects
{
	/// <summary>
	/// This class implements the Zooming-Effect animation. 
	/// All neccessary steps are in this class. 
	/// </summary>
	public class ZoomEffect : Effect
	{
		#region constructors

		public ZoomEffect(float initValue, float targetValue, int maximumSteps)
			: base(initValue, targetValue, maximumSteps)
		{

		}

		#endregion constructors

		#region private members

		/// <summary>
		/// This implementation redefines the behaviour of an effect. In this case it is the Zoom-Factor. 
		/// </summary>
		/// <param name="currentStep">The current animation step. </param>
		public override void AnimateStep(int currentStep)
		{
			Log.Trace(currentStep);
			// The zoom is interpolated linearly, from initValue at step 0 to targetValue at
			// maximumSteps. For 0 to -2 over 10 steps, step is 0.2 and step 5 gives -1.
			float step = (initValue - targetValue) / maximumSteps;
			Picture.CurrentPicture.Get().PositionZoom = initValue - step * currentStep;
		}

		#endregion private members

	}
}
