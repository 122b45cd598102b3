namespace Oaip.Config
{
	/// <summary>
	/// Settings data storage
	/// </summary> 
	public class Setting
	{
		/// <summary>
		/// The setting name
		/// </summary>
		public string Name;

		/// <summary>
		/// The setting value
		/// </summary>
		public string Value;

		/// <summary>
		/// The settings DefaultValue
		/// </summary>
		public string DefaultValue;

		/// <summary>
		/// If true, then this setting is really used from file
		/// </summary>
		public bool WasInFile = false;

		/// <summary>
		/// Create a new setting
		/// </summary>
		/// <param name="name">The setting name</param>
		/// <param name="defaultValue">The settings DefaultValue</param>
		public Setting(string name, string defaultValue)
		{
			// Value stays null and WasInFile stays false until the setting is read from a file.
			Log.Trace(name, defaultValue);
			this.Name = name;
			this.DefaultValue = defaultValue;
		}
	}
}
