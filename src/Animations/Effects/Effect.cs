/*
 * Holds the start value, target value and step count shared by all effects; each subclass's
 * AnimateStep sets one picture property for a given step number.
 */
using Oaip.Picture;
using Oaip.Control.Functions;

namespace Oaip.Animations.Effects
{
	public abstract class Effect
	{
		protected float initValue;

		protected float targetValue;

		protected int maximumSteps;

		protected float lastResult;

		public Effect(float initValue, float targetValue, int maximumSteps)
		{
			this.initValue = initValue;
			this.targetValue = targetValue;
			this.maximumSteps = maximumSteps;
		}

		public abstract void AnimateStep(int currentStep);

	}
}
