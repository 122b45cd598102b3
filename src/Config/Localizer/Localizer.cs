using System;

namespace Oaip.Config.Localizer
{
	/// <summary>
	/// Contains strings for OnScreenMenu and ContextMenu
	/// </summary>
	public class Localizer : XMLFile
	{
		/// <summary>
		/// Change Filter for magnifying/reducing the picture.
		/// </summary>
		public const string menu_ChangeFilter = "Change Filter";
		/// <summary>
		/// Delete the image.
		/// </summary>
		public const string menu_DeletePicture = "Delete Picture";
		/// <summary>
		/// Flip the image vertically
		/// </summary>
		public const string menu_FlipPicture = "Flip Picture";
		/// <summary>
		/// Fullsize the image.
		/// </summary>
		public const string menu_FullScreen = "Full Screen";
		/// <summary>
		/// Move the image down.
		/// </summary>
		public const string menu_MoveDown = "Move Down";
		/// <summary>
		/// Move the image left.
		/// </summary>
		public const string menu_MoveLeft = "Move Left";
		/// <summary>
		/// Move the image right.
		/// </summary>
		public const string menu_MoveRight = "Move Right";
		/// <summary>
		/// Move the image up.
		/// </summary>
		public const string menu_MoveUp = "Move Up";
		/// <summary>
		/// Go to the 10th next image.
		/// </summary>
		public const string menu_Next10Picture = "Next 10 Picture";
		/// <summary>
		/// Go to the next image.
		/// </summary>
		public const string menu_NextPicture = "Next Picture";			
		/// <summary>
		/// Go to the 10th previous image.
		/// </summary>
		public const string menu_Previous10Picture = "Previous 10 Picture";			
		/// <summary>
		/// Go to the previous image.
		/// </summary>
		public const string menu_PreviousPicture = "Previous Picture";			
		/// <summary>
		/// Quit OAIP.
		/// </summary>
		public const string menu_Quit = "Exit OAIP";
		/// <summary>
		/// Go to a random image.
		/// </summary>
		public const string menu_RandomPicture = "Random Picture";
		/// <summary>
		/// Rescan the current images directory.
		/// </summary>
		public const string menu_RescanDirectory = "Rescan Directory";
		/// <summary>
		/// Reset scroll and zoom of the picture.
		/// </summary>
		public const string menu_ResetView = "Reset View";
		/// <summary>
		/// Rotate left.
		/// </summary>
		public const string menu_RotateLeftPicture = "Rotate Left";			
		/// <summary>
		/// Rotate right.
		/// </summary>
		public const string menu_RotateRightPicture = "Rotate Right";
		/// <summary>
		/// Toggle the Onscreeninfo, shows name and number of picture.
		/// </summary>
		public const string menu_ToggleOnScreenInfo = "Onscreeninfo";
		/// <summary>
		/// Toggle the Onscreenmenu, shows current directory.
		/// </summary>
		public const string menu_ToggleOnScreenMenu = "Onscreenmenu";
		/// <summary>
		/// Toggle the slide-show mode.
		/// </summary>
		public const string menu_ToggleSlideShow = "Slideshow";			
		/// <summary>
		/// Zoom the image up.
		/// </summary> 
		public const string menu_ZoomInPicture = "Zoom In";			
		/// <summary>
		/// Zoom the image down.
		/// </summary>
		public const string menu_ZoomOutPicture = "Zoom Out";

		/// <summary>
		/// The file name depends on the configured language. For example, "en" gives "language_en".
		/// </summary>
		protected override string GetConfigName()
		{			
			return "language_" + Configuration.String("Preferences", "Language");
		}		
	}
}
