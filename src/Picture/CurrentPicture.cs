using Oaip.Picture;

namespace Oaip.Picture
{
	/// <summary>
	/// Statische Klasse für das gerade geladene Bild. Zugriff bspw für Effekte und Mouse-Funktionen
	/// über statische Variablen nicht möglich, daher an dieser Stelle zur Verfügung gestellt.
	/// </summary>
	public class CurrentPicture
	{
		private static Picture picture;

		/// <summary>
		/// Gibt das aktuelle Picture zurück
		/// </summary>
		/// <returns></returns>
		public static Picture Get()
		{
			Log.Trace();
			return picture;
		}

		/// <summary>
		/// Gibt zurück ob ein Picture geladen wurde
		/// </summary>
		/// <returns>true falls nicht</returns>
		public static bool IsNull()
		{
			Log.Trace();
			return picture==null;
		}

		/// <summary>
		/// Ändert einige der Bildeigenschaften oder lädt das aktuelle Bild neu (nötig für unterschiedlichen Filter)
		/// </summary>
		/// <param name="newPicture">Bild anstatt des bisher angezeigten</param>
		/// <param name="pathToLoad">Path zum neuen Bild</param>
		/// <param name="pictureCache">Picturecache zum Handhaben der Speicherung</param>
		/// <param name="freeOldPicture">gibt an ob das alte Bild (wenn es eines gibt) gelöscht werden kann</param>
		/// <param name="resetPictureSettings">gibt an ob die Einstellungen für Zoom/Rotate/Position zurückgesetzt werden können (für einige Funktionen muss das blockiert werden)</param>
		public static void SetOrLoad(Picture newPicture, string pathToLoad, PictureCache pictureCache, bool freeOldPicture, bool resetPictureSettings)
		{
			Log.Trace(newPicture,pathToLoad,pictureCache,freeOldPicture,resetPictureSettings);
			Picture oldPicture=picture;
			// An empty path with no picture given clears the current picture, setting it to null.
			if (newPicture!=null || pathToLoad=="")
				picture=newPicture;
			else
				picture=new Picture(pathToLoad,pictureCache);
			// Erst nach dem Laden freigeben: schlägt es fehl, bleibt das alte Bild mit seiner ID gezeigt
			if (freeOldPicture)
				Picture.Free(oldPicture);
			if (picture!=null)
			{
				//Bildbeschreibung ausgeben
				if (!OnscreenMenu.MenuShown)
				{
					OnscreenMenu.Clear();
					OnscreenMenu.FontSize=20;
					OnscreenMenu.AddLine(System.IO.Path.GetFileName(picture.Path));
					OnscreenMenu.AddLine("Size: "+picture.PictureWidth+"x"+picture.PictureHeight);
				}
				if (resetPictureSettings)
					picture.Reset();
			}
		}
	}
}
