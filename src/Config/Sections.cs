/*
 * Holds configuration sections keyed by name; the typed indexer yields null for missing or
 * non-Section entries, and Add(name) skips existing names.
 */
using System;
using System.Collections;


namespace Oaip.Config
{
	public class Sections : Hashtable
	{

		public new Section this[string name]
		{
			get { return base[name] as Section; }
			set { base[name] = value; }
		}

		public void Add(string name)
		{
			Log.Trace(name);
			if (!this.Contains(name))
			{
				Add(name, new Section(name));
			}
		}

		public void Remove(string name)
		{
			Log.Trace(name);
			base.Remove(name);
		}
	}
}
