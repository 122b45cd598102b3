namespace Oaip.Config {
    /// <summary> represents a section in a config file (e.g. &lt;menu&gt;). 
    ///           contains a name and a collection of <see cref="Setting">settings</see>. </summary>
    public class Section {
        public string Name;
        public Settings Settings;

        /// <summary>
        /// Every section starts with an empty settings collection, so callers can add settings
        /// right away without a null check.
        /// </summary>
        public Section(string sectionName) {
            Log.Trace(sectionName);
            Name = sectionName;
            Settings = new Settings();
        }

    }
}
