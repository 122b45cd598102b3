/*
 * Holds the default key bindings and the screen, preference and file type settings as constants.
 * Each constant's name splits at the underscore into a section and a setting, matching lookups
 * elsewhere such as Configuration.Bool("Screen", "StartFullScreen").
 */
namespace Oaip.Config {
    /// <summary> The program's configuration with its default values. </summary>
    public class Configuration : XMLFile {
        /// <summary>
        /// Bindings are strings: special keys use upper-case names such as "LEFT", "PAGE_UP" or
        /// "ENTER", and other keys a single character such as "n".
        /// </summary>
        public const string Bindings_MoveLeft = "LEFT";
        public const string Bindings_MoveRight = "RIGHT";
        public const string Bindings_MoveUp = "UP";
        public const string Bindings_MoveDown = "DOWN";
        public const string Bindings_Next10Picture = "PAGE_UP";
        public const string Bindings_Previous10Picture = "PAGE_DOWN";
        public const string Bindings_ChangeFilter = "u";
        public const string Bindings_ZoomInPicture = "+";
        public const string Bindings_ZoomOutPicture = "-";
        public const string Bindings_NextPicture = "n";
        public const string Bindings_DeletePicture = "d";
        public const string Bindings_PreviousPicture = "p";
        public const string Bindings_ResetView = "c";
        public const string Bindings_RescanDirectory = "w";
        public const string Bindings_RandomPicture = "j";
        public const string Bindings_RotateLeftPicture = "r";
        public const string Bindings_RotateRightPicture = "t";
        public const string Bindings_FlipPicture = "f";
        public const string Bindings_ToggleSlideShow = "s";
        public const string Bindings_FullScreen = "a";
        public const string Bindings_ToggleOnScreenMenu = "o";
        public const string Bindings_ToggleOnScreenInfo = "m";
        /// <summary>
        /// Menu navigation uses the same keys as picture movement ("UP", "DOWN"), and
        /// OnScreenMenuQuit and Quit both use "ESC", so those keys are bound twice.
        /// </summary>
        public const string Bindings_OnScreenMenuUp = "UP";
        public const string Bindings_OnScreenMenuDown = "DOWN";
        public const string Bindings_OnScreenMenuLoadPictures = "l";
        public const string Bindings_OnScreenMenuEnter = "ENTER";
        public const string Bindings_OnScreenMenuQuit = "ESC";
        public const string Bindings_Quit = "ESC";
        /// <summary>
        /// Because these are const, their values are copied into each caller at build time, so code
        /// that reads a changed value must be rebuilt.
        /// </summary>
        public const int Screen_DefaultWidth = 640;
        public const int Screen_DefaultHeight = 480;
        public const bool Screen_StartFullScreen = false;
        public const bool Screen_ShowOnScreenInfo = true;
        public const bool Screen_UseTransparentMenus = true;
        public const bool Preferences_ReadOnly = false;
        public const string Preferences_Language = "en";
        public const int Preferences_SlideShowTime = 1000;
        public const bool FileTypes_BMPSupport = true;
        public const bool FileTypes_JPGSupport = true;
        public const bool FileTypes_PNGSupport = true;

        /// <summary> name of the configuration </summary>
        protected override string GetConfigName() {
            return "oaip";
        }
    }
}
