using Tao.OpenGl;

namespace Oaip
{
	/// <summary>
	/// Hilfsfunktionen zum Zeichnen
	/// </summary>
	public class Drawing
	{
		/// <summary>
		/// Zeichnet den Rahmen des Rechtecks zwischen den zwei Ecken in der Tiefe -1. Nur der Rahmen
		/// wird gezeichnet, damit zuvor gezeichneter Text lesbar bleibt.
		/// </summary>
		public static void PrintQuader(double x1, double y1, double x2, double y2)
		{
			Log.Trace(x1, y1, x2, y2);
			Gl.glPushAttrib(Gl.GL_ENABLE_BIT | Gl.GL_CURRENT_BIT);
			Gl.glDisable(Gl.GL_TEXTURE_2D);
			Gl.glColor3ub(255, 255, 255);
			Gl.glBegin(Gl.GL_LINE_LOOP);
			Gl.glVertex3d(x1, y1, -1);
			Gl.glVertex3d(x2, y1, -1);
			Gl.glVertex3d(x2, y2, -1);
			Gl.glVertex3d(x1, y2, -1);
			Gl.glEnd();
			Gl.glPopAttrib();
		}
	}
}
