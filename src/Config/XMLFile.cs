/*
 * Reads and writes typed settings for XML-backed configuration subclasses, where each setting is
 * addressed by section and element. Values come from Config.GetInstance under the subclass's
 * config name. When a setting is missing, it is added with a default read by reflection from the
 * public field named section_element. The Configuration and Localizer singletons are created on
 * first access.
 */
using System;
using System.Reflection;
using Oaip.Config.Localizer;
using Oaip.Control.Functions;

namespace Oaip.Config
{
	public abstract class XMLFile
	{
		public static Configuration Configuration
		{
			get
			{
				if (configuration==null)
					configuration=new Configuration();
				return configuration;
			}
		}

		public static Localizer.Localizer Localizer
		{
			get
			{
				if (localizer==null)
					localizer=new Oaip.Config.Localizer.Localizer();
				return localizer;
			}
		}

		private static Configuration configuration;
		
		private static Oaip.Config.Localizer.Localizer localizer;

		protected XMLFile()
		{
		}

		protected abstract string GetConfigName();

		public void Save()
		{
			Log.Trace();
			Config.GetInstance(GetConfigName()).Save();
		}

		public int Int(string section,string element)
		{
			Log.Trace(section,element);
			// int.Parse throws a FormatException when the stored text is not an integer.
			return int.Parse(GetObject(section,element));
		}

		public bool Bool(string section,string element)
		{
			Log.Trace(section,element);
			// bool.Parse accepts only "True" or "False", in any letter case, and throws on other
			// text.
			return bool.Parse(GetObject(section,element));
		}

		public string String(string section,string element)
		{
			Log.Trace(section,element);
			return GetObject(section,element);
		}

		public void SetValue(string section,string element,object value)
		{
			Log.Trace(section,element,value);
			Config config=Config.GetInstance(GetConfigName());
			config.sections.Add(section);
			if (config.sections[section].Settings[element]==null)
				config.sections[section].Settings.Add(element,GetConfig().GetAttributeValue(section+"_"+element).ToString());
			config.sections[section].Settings[element].Value=value.ToString();
		}			

		/// <summary>
		/// Gibt wert der Variable zurück
		/// </summary>
		/// <param name="attributeName">Attributname (a_b)</param>
		/// <returns>Wert</returns>
		public object GetAttributeValue(string attributeName)
		{
			Log.Trace(attributeName);
			// This reads a field by name from this object, for example
			// "Preferences_SlideShowTime".
			return GetType().InvokeMember(attributeName,BindingFlags.GetField,null,this,new object[]{});
		}

		private XMLFile GetConfig()
		{
			if (GetType()==typeof(Configuration))
				return Configuration;
			if (GetType()==typeof(Oaip.Config.Localizer.Localizer))
				return Localizer;
			return null;
		}

		private string GetObject(string section,string element)
		{
			Log.Trace(section,element);
			Config config=Config.GetInstance(GetConfigName());
			config.sections.Add(section);
			if (config.sections[section].Settings[element]==null)
			{
				config.sections[section].Settings.Add(element,GetConfig().GetAttributeValue(section+"_"+element).ToString());
				//Wichtig: neuer Wert muss in die Datei geschrieben werden
				config.Load();
			}
			return config.sections[section].Settings[element].Value;
		}

		/// <summary>
		/// Initialisiert alle Felder, die definiert wurden
		/// Diese Funktion darf nur zum Zeitpunkt der Static-Initialisierung
		/// zum 1. Mal aufgerufen werden.
		/// </summary>
		public void Init()
		{
			Log.Trace();
			Type type=GetType();
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				// A field named "Preferences_SlideShowTime" gives section "Preferences" and
				// element "SlideShowTime", and a name with no '_' makes index 1 throw.
				string section=fieldInfo.Name.Split('_')[0];
				string element=fieldInfo.Name.Split('_')[1];
				// This is called only for its side effect, so that every missing setting is
				// created with its field default.
				GetObject(section,element);
			}
		}
	}
}
