using Tao.OpenGl;
using Oaip.Picture;

namespace Oaip.Animations.Effects {
    /// <summary> Turns the light on an off by blending the texture to transparent. </summary>
    public class LightEffect : Effect {
        public LightEffect(float initValue, float targetValue, int maximumSteps)
            : base(initValue, targetValue, maximumSteps) {
        }

        // Transforms a picture according to the following animation step:
        public override void AnimateStep(int currentStep) {
            Log.Trace(currentStep);
            // This is a straight line from initValue to targetValue. For example, 1 to 0 over 15
            // steps gives 0.933 at step 1 and 0 at step 15.
            float stepValue = (initValue - targetValue) / maximumSteps;
            CurrentPicture.Get().Light = initValue - stepValue * currentStep;
        }
    }
}
