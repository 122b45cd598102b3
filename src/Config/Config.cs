/*
 * Gives one shared configuration object per name, each reading and writing an XML file beside the
 * program. Callers fill sections with their settings, then call Load to take each value from the
 * file or fall back to its default. Save rewrites the whole file from those same settings. The
 * file holds a config root, one element per section and one child per setting.
 */
using System.Collections;
using System.IO;
using System.Xml;

namespace Oaip.Config {
    /// <summary> Configuration class. <br/>
    /// This class does only allows settings of type string. </summary>
    public class Config {
        /// <summary>
        /// The path is fixed when the object is built, so the name "oaip" gives AssemblyPath +
        /// "/config_oaip.xml".
        /// </summary>
        private string fileName;
        /// <summary>
        /// Callers must register sections and settings before Load, because Load only visits
        /// settings that already exist here; any file element with no matching setting is ignored.
        /// </summary>
        public Sections sections;

        private Config(string name) {
            Log.Trace(name);
            fileName = OAIP.AssemblyPath + "/config_" + name + ".xml";
            sections = new Sections();
        }

        /// <summary> loads a configuration according to configuration name.
        ///           there are multiple configurations (e.g. "oaip" for gui settings) </summary>
        /// <param name="name"> name of the configuration to load </param>
        public static Config GetInstance(string name) {
            Log.Trace(name);
            // Repeated calls with the same name return the same object, so its sections and values
            // are shared; building the object does not read the file.
            if (!instances.ContainsKey(name)) {
                instances[name] = new Config(name);
            }
            return instances[name] as Config;
        }

        // keeps alredy loaded configurations
        private static Hashtable instances = new Hashtable();


        /// <summary> loads the configuration </summary>
        public bool Load() {
            Log.Trace();
            bool everySettingExisted = true;
            XmlDocument doc = new XmlDocument();
            // With no resolver, the document does not fetch external resources it refers to.
            doc.XmlResolver = null;
            try {
                // A missing file leaves the document empty, so every lookup misses, every setting
                // gets its default and Load returns false.
                if (File.Exists(fileName)) {
                    doc.Load(fileName);
                }
            } catch (XmlException e) {
                throw new IOException("An error occured while loading the configuration file '" + fileName + 
                                      "': " + e.Message);
            }
            foreach (Section section in sections.Values) {
                foreach (Setting setting in section.Settings.Values) {
                    // The path is built from the names, so section "Screen" and setting
                    // "DefaultWidth" give "/config/Screen/DefaultWidth"; if there are duplicates,
                    // the first match is used.
                    XmlNode node = doc.SelectSingleNode("/config/" + section.Name + "/" + setting.Name);
                    if (node != null) {
                        setting.Value = node.InnerText;
                        setting.WasInFile = true;
                    } else {
                        setting.Value = setting.DefaultValue;
                        setting.WasInFile = false;
                        everySettingExisted = false;
                    }
                }
            }
            return everySettingExisted;
        }

        /// <summary> Saves the configuration </summary>
        public void Save() {
            Log.Trace();
            XmlDocument doc = new XmlDocument();
            // Save starts from a new document, so the file is rewritten only from the registered
            // settings and anything else in the old file is lost.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?><config></config>");
            foreach (string sectionName in sections.Keys) {
                Section section = sections[sectionName];
                XmlElement sectionNode = doc.CreateElement(section.Name);
                doc.DocumentElement.AppendChild(sectionNode);
                foreach (string name in section.Settings.Keys) {
                    Setting setting = section.Settings[name];
                    XmlElement settingNode = doc.CreateElement(setting.Name);
                    settingNode.InnerText = setting.Value;
                    sectionNode.AppendChild(settingNode);
                }
            }
            // Both kinds of save failure reach the caller as an IOException that names the file.
            try {
                doc.Save(fileName);
            } catch(IOException e) {
                throw new IOException("An error occured while saving the configuration file '" + fileName +
                                      "': " + e.Message);
            } catch(XmlException e) {
                throw new IOException("An error occured while saving the configuration file '" + fileName +
                                      "': " + e.Message);
            }
        }
    }
}
