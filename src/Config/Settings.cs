using System.Collections;

namespace Oaip.Config
{
	/// <summary>
	/// This maps names to Setting objects. The indexer returns null for missing names or for
	/// entries that are not a Setting.
	/// </summary>
	public class Settings : Hashtable
	{

		public Setting this[string name]
		{
			get { return base[name] as Setting; }
			set { base[name] = value; }
		}

		public void Add(string name, string defaultValue)
		{
			Log.Trace(name, defaultValue);
			Add(name, new Setting(name, defaultValue));
		}
	}
}
