using Tao.OpenGl;

namespace Oaip.Control.Functions
{
	/// <summary>
	/// Das ist die Schnittstelle für alle Objekte, die Mausereignisse
	/// empfangen wollen.
	/// 
	/// Zur Zeit hat jede MouseFunktion die gleiche Aufgabe. Spezielle Routinen
	/// müssen in jeder der Funktionen selber verwirklicht werden.
	/// 
	/// </summary>
	public interface IMouseFunction
	{
		void Init();
		/// <summary>
		/// In PictureBoxZooming, Start records the press position, Stop acts on release, Move
		/// redraws and Display draws the overlay.
		/// </summary>
		void Start();
		void Stop();
		void Move();
		void Display();
	}
}
