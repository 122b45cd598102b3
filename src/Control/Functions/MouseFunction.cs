using Tao.FreeGlut;
using Oaip.Animations;
using Oaip.Animations.Effects;
using Oaip.Picture;
using Oaip.Control.Functions.Mouse;

namespace Oaip.Control.Functions
{
	/// <summary>
	/// Verwaltung von aktuell aufgerufenen Mouse-Funktionen
	/// </summary>
	public abstract class MouseFunction
	{
		/// <summary>
		/// Klassen für Bild verschieben
		/// </summary>
		private static IMouseFunction pictureMoving=new Oaip.Control.Functions.Mouse.PictureMoving();

		/// <summary>
		/// Klassen für Bild skalieren
		/// </summary>
		private static Oaip.Control.Functions.Mouse.PictureZooming pictureZooming=new Oaip.Control.Functions.Mouse.PictureZooming();

		/// <summary>
		/// Klassen für Bild per Rahmen zoomen
		/// </summary>
		private static IMouseFunction pictureBoxZooming=new Oaip.Control.Functions.Mouse.PictureBoxZooming();

		/// <summary>
		/// Callback-Funktionen für Mouse "aktivieren"
		/// </summary>
		public static void Init()
		{
			Log.Trace();
			// Registers the GLUT callbacks; mouse events only reach this class after Init has run.
			Glut.glutMotionFunc(new Glut.MotionCallback(MouseMove));
			Glut.glutMouseFunc(new Glut.MouseCallback(MouseClick));

			pictureMoving.Init();
			pictureZooming.Init();
			pictureBoxZooming.Init();
		}

		/// <summary>
		/// Behandelt alle aktiven Mouse-Funktionen
		/// </summary>
		public static void Display()
		{
			Log.Trace();
			pictureMoving.Display();
			pictureZooming.Display();
			pictureBoxZooming.Display();
		}
		
		/// <summary>
		/// Aktion für Mausklicks
		/// </summary>
		/// <param name="button">welche Maustaste wurde geklickt</param>
		/// <param name="state">welcher Klicktyp war es</param>
		/// <param name="x">Klickposition in Pixeln vom oberen linken Rand (im Bild)</param>
		/// <param name="y">Klickposition in Pixeln vom oberen linken Rand</param>
		public static void MouseClick(int button, int state, int x, int y)
		{
			Log.Trace(button,state,x,y);
			// The position is stored before the button is handled, so Start and Stop already see
			// the click position.
			MouseStatus.SetPosition(x,y);
			switch (button)
			{
				case Glut.GLUT_LEFT_BUTTON: //LINKE Maustaste
					switch (state)
					{
						case Glut.GLUT_DOWN:
							MouseStatus.SetStatus(MouseStatus.Button.Left,MouseStatus.ButtonStatus.Down);
							pictureMoving.Start();
							break;
						case Glut.GLUT_UP:
							MouseStatus.SetStatus(MouseStatus.Button.Left,MouseStatus.ButtonStatus.Up);
							pictureMoving.Stop();
							break;
					}
					break;
				case Glut.GLUT_MIDDLE_BUTTON: //MITTLERE Maustaste
					switch (state)
					{
						case Glut.GLUT_DOWN:
							MouseStatus.SetStatus(MouseStatus.Button.Middle,MouseStatus.ButtonStatus.Down);
							pictureBoxZooming.Start();
							break;
						case Glut.GLUT_UP:
							MouseStatus.SetStatus(MouseStatus.Button.Middle,MouseStatus.ButtonStatus.Up);
							pictureBoxZooming.Stop();
							break;
					}
					break;
				case Glut.GLUT_RIGHT_BUTTON: //RECHTE Maustaste
					switch (state)
					{
						case Glut.GLUT_DOWN:
							MouseStatus.SetStatus(MouseStatus.Button.Right,MouseStatus.ButtonStatus.Down);
							break;
						case Glut.GLUT_UP:
							MouseStatus.SetStatus(MouseStatus.Button.Right,MouseStatus.ButtonStatus.Up);
							break;
					}
					break;
				// GLUT reports wheel movement as buttons 3 and 4; each notch comes as its own
				// click.
				case 3: //Mouse-Wheel-UP
					MouseStatus.WheelPosition++;
					// Wheel up zooms out and wheel down zooms in, while WheelPosition counts the
					// notches in the opposite direction.
					pictureZooming.ZoomOut();
					break;
				case 4: //Mouse-Wheel-DOWN
					MouseStatus.WheelPosition--;
					pictureZooming.ZoomIn();
					break;
				default:
					break;
			}
		}

		
		/// <summary>
		/// Wird ausgelöst, wenn die Mouse bewegt wird
		/// </summary>
		/// <param name="x">Position in Pixeln vom oberen linken Rand (im Bild)</param>
		/// <param name="y">Position in Pixeln vom oberen linken Rand (im Bild)</param>
		public static void MouseMove(int x,int y)
		{
			Log.Trace(x,y);
			MouseStatus.SetPosition(x,y);

			// Dragging only pans or box-zooms while that button's stored state is Down.
			if (MouseStatus.GetStatus(MouseStatus.Button.Left)==MouseStatus.ButtonStatus.Down)
				pictureMoving.Move();

			if (MouseStatus.GetStatus(MouseStatus.Button.Middle)==MouseStatus.ButtonStatus.Down)
				pictureBoxZooming.Move();
		}
	}
}
