using Oaip.Picture;
using Oaip.Animations;
using Oaip.Animations.Effects;

namespace Oaip.Animations {
    /// <summary> A class helper to have a lth nicer calls for animation
    ///           inside the keyboard- and mouse-events </summary>
    public class AnimateWithZoom : Animation {
        public static void Animate(double direction, PictureCache pictureCache, ManipulatePicture action, 
                                    PictureChangeAnimation.AnimationReadyCallback callback) {
            Log.Trace(direction, pictureCache, action, callback);
            // The old picture zooms out by 5 and the new one zooms back in; direction is not used.
            PictureChangeAnimation.AnimateChange(typeof (ZoomEffect), action, (float) pictureCache.Picture.PositionZoom,
                                                 (float) (pictureCache.Picture.PositionZoom + 5), pictureCache, 30, 300,
                                                 callback);
        }
    }
}
