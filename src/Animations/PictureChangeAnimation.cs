using System;
using Oaip.Picture;
using Oaip.Animations.Effects;

namespace Oaip.Animations {
    /// <summary> Animation for fading from one picture to another. </summary>
    public class PictureChangeAnimation {
        public delegate void AnimationReadyCallback();

        /// <summary>
        /// This flag is static, so only one picture change can run across all instances; a call to
        /// Animate while another change or picture animation is running is dropped without notice.
        /// </summary>
        private static bool AnimationRunning;
        private PictureAnimation beforeChange, afterChange;
        private Animation.ManipulatePicture action;
        private bool noreset;
        public AnimationReadyCallback callback;

        /// <summary>
        /// The second half runs the same effect backwards, so the new picture returns to initValue.
        /// For example, light 1 to 0 goes dark, and then 0 to 1 fades back in.
        /// </summary>
        public void AddAnimation(Type effect, float initValue, float tempValue) {
            Log.Trace(effect, initValue, tempValue);
            beforeChange.AddEffect(effect, initValue, tempValue);
            afterChange.AddEffect(effect, tempValue, initValue);
        }

        /// <summary>
        /// Use this form when the two halves need different ranges, for example zooming out on the
        /// old picture and then zooming in on the new one.
        /// </summary>
        public void AddAnimation(Type effect, float initValue1, float finalValue1, float initValue2, float finalValue2) {
            Log.Trace(effect, initValue1, finalValue1, initValue2, finalValue2);
            beforeChange.AddEffect(effect, initValue1, finalValue1);
            afterChange.AddEffect(effect, initValue2, finalValue2);
        }

        public PictureChangeAnimation(PictureCache pictureCache, int animationSteps, int animationTime, 
                                      AnimationReadyCallback callback) {
            Log.Trace(pictureCache, animationSteps, animationTime, callback);
            this.callback = callback;
            // Each half gets half the steps and half the time, with integer division. For example,
            // 30 steps and 300 ms give 15 steps over 150 ms per half, and an odd step count loses
            // one step.
            beforeChange = new PictureAnimation(animationSteps / 2, animationTime / 2);
            afterChange = new PictureAnimation(animationSteps / 2, animationTime / 2);
        }

        /// <summary> Runs the animation. </summary>
        /// <param name="action"> the <see cref="Animation.ManipulatePicture">action</see> that should be 
        ///                       called in the middle of both animations. </param>
        /// <param name="noreset"> if the image cache shouldn't be changed </param>
        public void Animate(Animation.ManipulatePicture action, bool noreset) {
            Log.Trace(action, noreset);
            if (!AnimationRunning && !PictureAnimation.AnimationRunning) {
                AnimationRunning = true;
                this.action = action;
                this.noreset = noreset;
                // The first half's callback chains into the action and then the second half, so
                // the picture only changes once the first half has finished.
                beforeChange.callback = new PictureAnimation.AnimationReadyCallback(FinishAnimation);
                beforeChange.StartAnimation();
            }
        }

        private void FinishAnimation() {
            Log.Trace();
            // The action can be null; then the two halves just play one after the other with no
            // change in between. The second half also runs when the action fails, so the picture
            // comes back and the next change can start.
            try {
                if (action != null) {
                    action(this.noreset);
                }
            } finally {
                afterChange.callback = new PictureAnimation.AnimationReadyCallback(AnimationFinished);
                afterChange.StartAnimation();
            }
        }

        private void AnimationFinished() {
            Log.Trace();
            // The flag is cleared before the caller's callback, so the callback can start a new
            // change.
            AnimationRunning = false;
            if (callback != null) {
                callback();
            }
        }

        public static void AnimateChange(Type effect, Animation.ManipulatePicture action, float initValue, float tempValue,
                                     PictureCache pictureCache, int animationSteps, int animationTime, AnimationReadyCallback callback) {
            Log.Trace(effect, action, initValue, tempValue, pictureCache, animationSteps, animationTime, callback);
            PictureChangeAnimation anim =
                new PictureChangeAnimation(pictureCache, animationSteps, animationTime, callback);
            anim.AddAnimation(effect, initValue, tempValue);
            anim.Animate(action, false);
        }

        public static void AnimateChange(Type effect, Animation.ManipulatePicture action, float initValue1, float finalValue1,
                                     float initValue2, float finalValue2, PictureCache pictureCache, int animationSteps, 
                                     int animationTime, AnimationReadyCallback callback) {
            Log.Trace(effect, action, initValue1, finalValue1, initValue2, finalValue2, pictureCache, animationSteps, animationTime, callback);
            PictureChangeAnimation anim =
                new PictureChangeAnimation(pictureCache, animationSteps, animationTime, callback);
            anim.AddAnimation(effect, initValue1, finalValue1, initValue2, finalValue2);
            anim.Animate(action, false);
        }
    }
}
