using System;
using System.Collections.Generic;
using Tao.OpenGl;

using Oaip;
using System.Collections;
using Oaip.Picture;

namespace Oaip.Control.Functions
{
	/// <summary>
	/// Das ist die Schnittstelle für jede KeyboardFunktion.
	/// GetKeyboardMapping gibt ein Array von KeyboardMapping-Objekten zurück,
	/// in denen die Tastenzuweisungen gespeichert sind.
	/// Dieses Array wird beim Start vom Mapper gelesen und die Maps an die
	/// VirtualKeys vermittelt.
	/// </summary>
	public interface IKeyboardFunction
	{
		/// <summary>
		/// This runs the bound command against the given picture cache.
		/// </summary>
		void Action(PictureCache cache);
		string MenuName();
		string GetMappingName();
		/// <summary>
		/// The returned list holds the key assignments the mapper reads at startup.
		/// </summary>
		IList GetKeyboardMapping();
		void AddMapping(int mapping);
	}
}
