using System.Collections;
using System.Drawing;

namespace Oaip.Picture
{
	/// <summary>
	/// Hält die Texturen der Schriftzeichen, damit jedes Zeichen nur einmal erzeugt wird
	/// </summary>
	public class Font
	{
		/// <summary>
		/// Bereits erzeugte Zeichen nach Zeichen, Größe und Farben
		/// </summary>
		private static Hashtable characters = new Hashtable();

		/// <summary>
		/// Gibt das Zeichen als Textur zurück, für gleiche Werte immer dasselbe Objekt
		/// </summary>
		/// <param name="character">Zeichen</param>
		/// <param name="size">Schriftgröße</param>
		/// <param name="color">Schriftfarbe</param>
		/// <param name="background">Hintergrundfarbe</param>
		/// <returns>Zeichen mit OpenGL-ID</returns>
		public static FontCharacter CharToTexture(string character, int size, Color color, Color background)
		{
			Log.Trace(character, size, color, background);
			string key = character + "|" + size + "|" + color.ToArgb() + "|" + background.ToArgb();
			if (!characters.ContainsKey(key))
			{
				characters[key] = new FontCharacter(character, size, color, background);
			}
			return characters[key] as FontCharacter;
		}
	}
}
