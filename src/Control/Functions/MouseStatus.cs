namespace Oaip.Control.Functions {
    /// <summary> Class holds information about the current mouse position and wheel. </summary>
    public class MouseStatus {
        /// <summary> available mouse buttons </summary>
        public enum Button {
            Left = 0,
            Middle = 1,
            Right = 2,
        }

        /// <summary> either down or up </summary>
        public enum ButtonStatus {
            Up = 0,
            Down = 1
        }

        /// <summary> holds the status of the different buttons </summary>
        private static ButtonStatus[] buttonStatus = new ButtonStatus[3];

        /// <summary> wheel position: e.g. - wheel down; + wheel up </summary>
        public static int WheelPosition = 0;

        private static MousePosition lastPosition = new MousePosition();
        private static MousePosition currentPosition = new MousePosition();

        /// <summary> gets information about the current mouse position </summary>
        public static MousePosition GetPosition() {
            Log.Trace();
            return currentPosition;
        }

        /// <summary> gets information about the previous mouse position </summary>
        public static MousePosition GetLastPosition() {
            Log.Trace();
            return lastPosition;
        }

        /// <summary> gets the amount how many pixels the mouse moved horizontal </summary>
        public static int GetXMovement() {
            Log.Trace();
            // The result is last minus current, so moving the mouse right gives a negative value.
            return lastPosition.X - currentPosition.X;
        }

        /// <summary> gets the amount how many pixels the mouse moved vertical </summary>
        public static int GetYMovement() {
            Log.Trace();
            return lastPosition.Y - currentPosition.Y;
        }

        /// <summary> gets the middle bwtween the last and the current mouse position </summary>
        public static double GetXMiddle() {
            Log.Trace();
            return (lastPosition.X + currentPosition.X) / 2d;
        }

        /// <summary> gets the middle bwtween the last and the current mouse position </summary>
        public static double GetYMiddle() {
            Log.Trace();
            return (lastPosition.Y + currentPosition.Y) / 2d;
        }

        /// <summary> sets the position of the mouse </summary>
        public static void SetPosition(int x, int y) {
            Log.Trace(x, y);
            // On the first call there is no earlier position, so last is set to the same point and
            // the first movement is zero.
            if (!first) {
                lastPosition.X = currentPosition.X;
                lastPosition.Y = currentPosition.Y;
            } else {
                lastPosition.X = x;
                lastPosition.Y = y;
                first = false;
            }
            currentPosition.X = x;
            currentPosition.Y = y;
        }


        /// <summary> gets the status of a mouse-button: either up or down </summary>
        public static ButtonStatus GetStatus(Button button) {
            Log.Trace(button);
            return buttonStatus[(int) button];
        }

        /// <summary> sets the status of a mouse-button </summary>
        public static void SetStatus(Button button, ButtonStatus status) {
            Log.Trace(button, status);
            buttonStatus[(int) button] = status;
        }
        private static bool first = true;
    }
}
