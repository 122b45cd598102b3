using System.Collections;
using Oaip.Picture;

namespace Oaip.Control.Functions
{
	/// <summary>
	/// Basisklasse aller KeyboardFunktionen. Der Klassenname ist der Name, unter dem die Taste
	/// (Bindings_Name) und der Menütext (menu_Name) gespeichert sind.
	/// </summary>
	public abstract class KeyboardFunction : IKeyboardFunction
	{
		/// <summary>
		/// Zusätzliche Tasten neben der eingestellten
		/// </summary>
		private IList mappings = new ArrayList();

		public abstract void Action(PictureCache cache);

		/// <summary>
		/// Gibt den Text für das Kontextmenü aus der Sprachdatei zurück
		/// </summary>
		public string MenuName()
		{
			Log.Trace();
			return Config.XMLFile.Localizer.String("menu", GetMappingName());
		}

		public string GetMappingName()
		{
			Log.Trace();
			return GetType().Name;
		}

		/// <summary>
		/// Die eingestellte Taste zuerst, danach die hinzugefügten
		/// </summary>
		public IList GetKeyboardMapping()
		{
			Log.Trace();
			IList keys = new ArrayList();
			keys.Add(UserControl.BindingToInt(GetMappingName()));
			foreach (int key in mappings)
			{
				keys.Add(key);
			}
			return keys;
		}

		public void AddMapping(int mapping)
		{
			Log.Trace(mapping);
			mappings.Add(mapping);
		}
	}
}
