using Oaip.Picture;

namespace Oaip.Animations.Effects
{
	/// <summary>
	/// Moves the current picture horizontally.
	/// </summary>
	public class MoveHorizontalEffect : Effect
	{
		/// <summary>
		/// Create a new MoveHorizontal-Effect
		/// </summary>
		/// <param name="initValue">The value to animate</param>
		/// <param name="targetValue">The value to reach when animation has ended</param>
		/// <param name="maximumSteps">The number of animation steps</param>
		public MoveHorizontalEffect(float initValue, float targetValue, int maximumSteps) : base(initValue, targetValue, maximumSteps)
		{				
		}

		/// <summary>
		/// Linear interpolation: step 0 gives initValue and step maximumSteps gives targetValue.
		/// For 0 to 1 over 10 steps, the distance is -0.1 and step 5 gives 0.5. maximumSteps must
		/// be positive.
		/// </summary>
		public override void AnimateStep(int currentStep)
		{
			Log.Trace(currentStep);
            float distance = (initValue - targetValue) / maximumSteps;     

			CurrentPicture.Get().PositionHorizontal = initValue - (distance * currentStep);

		}
	}
}
