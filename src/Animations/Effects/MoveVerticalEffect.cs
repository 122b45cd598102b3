/*
 * Moves the current picture vertically in equal increments from initValue toward targetValue
 * across maximumSteps steps.
 */
using Oaip.Picture;

namespace Oaip.Animations.Effects
{
	public class MoveVerticalEffect : Effect
	{
		public MoveVerticalEffect(float initValue, float targetValue, int maximumSteps) : base(initValue, targetValue, maximumSteps)
		{
		}

		public override void AnimateStep(int currentStep)
		{
			Log.Trace(currentStep);
			//d.h. über maximumSteps von initValue nach targetValue
			float step=(initValue-targetValue)/maximumSteps;
			// For example, init 2, target 0 and 10 steps give an increment of 0.2, so step 5 sets
			// 1.0 and step 10 sets 0.
			CurrentPicture.Get().PositionVertical=initValue-step*currentStep;
		}
	}
}
