using Oaip.Picture;
using Oaip.Animations;
using Oaip.Animations.Effects;

namespace Oaip.Animations {
    /// <summary> A class helper to have a lth nicer calls for animation
    ///           inside the keyboard- and mouse-events </summary>
    public class AnimateWithGamma : Animation {
        public static void Animate(double direction, PictureCache pictureCache, ManipulatePicture action, 
                                    PictureChangeAnimation.AnimationReadyCallback callback) {
            Log.Trace(direction, pictureCache, action, callback);
            // The direction argument is not used; the light goes from 1 to 0 and back, over 15
            // steps in each 150 ms half.
            PictureChangeAnimation.AnimateChange(typeof(LightEffect), action, 1, 0, pictureCache, 30, 300, callback);
        }
    }
}
