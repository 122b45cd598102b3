using System;
using Oaip.Animations.Effects;
using Tao.FreeGlut;

namespace Oaip.Animations {
    /// <summary> Animates a picture </summary>
    public class PictureAnimation {
        private int animationSteps = 10;
        private int animationTime = 300;
        public bool animationIsRunning;
        /// <summary> A step waits in the Timer, also after a stop, until it has run. </summary>
        private bool stepPending;

        public AnimationReadyCallback callback;

        public delegate void AnimationReadyCallback();

        private System.Collections.IList effects = new System.Collections.ArrayList();
        /// <summary>
        /// This static flag allows only one picture animation at a time across all instances;
        /// StartAnimation does nothing while it is set.
        /// </summary>
        public static bool AnimationRunning;
        public static bool redraw;

        /// <summary> Constructor. </summary>
        /// <param name="animationSteps"> Number of steps of an animation.</param>
        /// <param name="animationTime"> duration of an animation. </param>
        public PictureAnimation(int animationSteps, int animationTime) {
            Log.Trace(animationSteps, animationTime);
            this.animationSteps = animationSteps;
            this.animationTime = animationTime;
        }

        /// <summary> Stops or starts the animation, depends on if it's running or not. </summary>
        public void ToggleAnimation() {
            Log.Trace();
            if (animationIsRunning) {
                StopAnimation();
            } else {
                StartAnimation();
            }
        }

        /// <summary> Adds an <see cref="Oaip.Animations.Effects.Effect">effect</see>.
        ///           An effect is every kind of change on a image (e.g. zoom). </summary>
        /// <param name="effect"> type of the effect </param>
        /// <param name="initValue"> value of the effect before starting animation </param>
        /// <param name="targetValue"> value of the effect after the animation 
        ///                            (e.g. for vertical-flow: the size the picture is getting) </param>
        public void AddEffect(Type effect, float initValue, float targetValue) {
            Log.Trace(effect, initValue, targetValue);
            // Each effect type must have a constructor taking (float, float, int), or Activator
            // throws.
            effects.Add(Activator.CreateInstance(effect, new object[]{initValue, targetValue, animationSteps}) as Effect);
        }

        /// <summary> Starts an animation. </summary>
        public void StartAnimation() {
            Log.Trace();
            if (!AnimationRunning) {
                AnimationRunning = true;
                animationIsRunning = true;
                // Steps count from 1 up to animationSteps, and the last step should land on the
                // target value. A step still waiting from before a stop carries the animation on,
                // so no second chain of steps starts.
                if (!stepPending) {
                    AnimateStep(1);
                }
            }
        }

        /// <summary> Stops an animation. </summary>
        public void StopAnimation() {
            Log.Trace();
            animationIsRunning = false;
            AnimationRunning = false;
        }

        /// <summary> animates the picture it the easiest way. </summary>
        /// <param name="effect"> type of the effect </param>
        /// <param name="initValue"> value of the effect before starting animation </param>
        /// <param name="finalValue"> value of the effect after the animation 
        ///                            (e.g. for vertical-flow: the size the picture is getting) </param>
        /// <param name="animationSteps"> Number of steps of an animation.</param>
        /// <param name="animationTime"> duration of an animation. </param>
        public static void AnimatePicture(Type effect, float initValue, float finalValue, int animationSteps, int animationTime) {
            Log.Trace(effect, initValue, finalValue, animationSteps, animationTime);
            PictureAnimation anim = new PictureAnimation(animationSteps, animationTime);
            anim.AddEffect(effect, initValue, finalValue);
            anim.StartAnimation();
        }

        /// <summary> Starts the next animation-step </summary> 
        /// <param name="value"> value used for animation (e.g: between 0 and 10) </param>
        private void AnimateStep(int value) {
            Log.Trace(value);
            stepPending = false;
            if (animationIsRunning && !Picture.CurrentPicture.IsNull()) {
                foreach (Effect effect in effects) {
                    effect.AnimateStep(value);
                }
            }
            OAIP.Redraw(false);
            // The animation stops after the step that equals animationSteps, or sooner if
            // StopAnimation was called.
            animationIsRunning = animationIsRunning && (value != animationSteps);
            if (animationIsRunning) {
                // The delay is the total time divided by the gaps between steps. For example, 300
                // ms over 10 steps is 33 ms; with only one step the loop ends before this division
                // is reached.
                stepPending = true;
                Timer.Register(animationTime / (animationSteps - 1), new Glut.TimerCallback(AnimateStep), value + 1);
            } else {
                AnimationRunning = false;
                if (callback != null) {
                    callback();
                }
            }
        }

        /// <summary> This function is public and static so that many Picture-Animations can call it 
        ///           (because it doesn't make sense to call redrawing more than one time). </summary>
        public static void DelayedRedraw() {
            // Repeated requests collapse into one timer, and while an animation is running it
            // redraws each step anyway.
            if (!redraw && !AnimationRunning) {
                Timer.Register(10, new Glut.TimerCallback(Display), 0);
                redraw = true;
            }
        }

        public static void Display(int value) {
            Log.Trace(value);
            redraw = false;
            OAIP.Redraw(false);
        }
    }
}
