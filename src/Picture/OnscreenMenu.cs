using System;
using System.Collections;
using System.IO;
using Tao.OpenGl;
using Oaip.Picture.Picturetypes;
using System.Drawing;
using System.Diagnostics;
using Oaip.Config;

namespace Oaip.Picture
{

	/// <summary>
	/// Statische Klasse zum Erstellen und Anzeigen von OnscreenMenus
	/// </summary>
	public class OnscreenMenu
	{

		/// <summary>
		/// Width of the on-screen area in pixels, together with its height and aspect ratio, shared
		/// as static state.
		/// </summary>
		public static int OnscreenWidth=0;

		public static int OnscreenHeight=0;

		public static double OnscreenAspect=1;

		/// <summary>
		/// When true, Display rebuilds the OpenGL display list on the next call instead of
		/// replaying the cached one.
		/// </summary>
		public static bool Redraw=true;

		public static int FontSize=20;

		/// <summary>
		/// Index into menuLines of the marked line; -1 means nothing is marked, and PrintDirectory
		/// resets it to 0.
		/// </summary>
		public static int HighLightLine=-1;

		/// <summary>
		/// menuLines and menuPictureCounts are parallel lists: every AddLine adds to both, so index i in
		/// one always matches index i in the other.
		/// </summary>
		private static ArrayList menuLines=new ArrayList(new string[]{"no image loaded"});

		private static ArrayList menuPictureCounts=new ArrayList(new string[]{""});

		/// <summary>
		/// Top-left corner of the menu in model coordinates; lines grow downward from MenuTopY.
		/// </summary>
		private const float MenuTopX=-1.3033334f;

		private const float MenuTopY=0.97f;

		/// <summary>
		/// Display-list id that Display compiles and replays; every redraw overwrites this same
		/// list.
		/// </summary>
		private const int OpenGlList=1;

		private static DirectoryInfo path;

		public static bool MenuShown=false;

		/// <summary>
		/// Wird nach oben gedrückt
		/// </summary>
		public static void KeyUp()
		{
			Log.Trace();
			// Stops at 0 so the marked line never goes above the first entry.
			if (HighLightLine>0)
				HighLightLine--;
			Redraw=true;
			OAIP.Redraw(false);
		}

		/// <summary>
		/// Wird nach unten gedrückt
		/// </summary>
		public static void KeyDown()
		{
			Log.Trace();
			// Stops at the last entry, so with an empty menu (Count 0) it never moves past -1.
			if (HighLightLine<menuLines.Count-1)
				HighLightLine++;
			Redraw=true;
			OAIP.Redraw(false);
		}

		/// <summary>
		/// Wird mit enter ausgelöst
		/// </summary>
		public static void KeyEnter()
		{
			Log.Trace();
			// ChangePath must run before PrintDirectory, because PrintDirectory lists whatever
			// path now points to.
			ChangePath();
			PrintDirectory();
			OAIP.Redraw(false);
		}

		/// <summary>
		/// Gibt den Path zurück,in dem man sich im Moment befindet
		/// </summary>
		/// <returns></returns>
		public static string GetCurrentPath()
		{
			Log.Trace();
			return path.FullName;
		}

		/// <summary>
		/// Gibt den Path zurück auf dem der Cursor gerade zeigt, geht durch das
		/// aktuelle Verzeichnis hoch, sofern der Cursor auf .. steht
		/// </summary>
		/// <returns></returns>
		public static string GetSelectedPath()
		{
			Log.Trace();
			// With no line marked, or the header line (the current path itself) marked, the
			// current path is returned unchanged.
			if (HighLightLine<0)
				return path.FullName;
			if (HighLightLine==0)
				return path.FullName;
			// At the root ".." stays on the same directory, because a root has no parent to move
			// to.
			if ((string) menuLines[HighLightLine]=="..")
				if (path.Root.FullName!=path.FullName)
					return path.Parent.FullName;
				else
					return path.FullName;
			else
				return path.GetDirectories((string) menuLines[HighLightLine])[0].FullName;
		}

		/// <summary>
		/// Ändert den aktuellen Pfad.
		/// </summary>
		public static void SetCurrentPath(string newPath)
		{
			Log.Trace(newPath);
			path=new DirectoryInfo(newPath);
		}

		/// <summary>
		/// Ändert den Pfad zum angegebenen Verzeichnis
		/// </summary>
		private static void ChangePath()
		{
			Log.Trace();
			// Line 0 is the header holding the current path, so Enter on it keeps the directory.
			if (HighLightLine==0)
				return ;
			if ((string) menuLines[HighLightLine]=="..")
			{
				if (path.Root.FullName!=path.FullName)
					path=path.Parent;
			}
			else
				path=path.GetDirectories((string) menuLines[HighLightLine])[0];
		}

		/// <summary>
		/// Gibt Dateien zurück die im Verzeichnis sind für die es einen TypeHandler gibt
		/// </summary>
		/// <param name="directoryInfo">Verzeichnis</param>
		/// <returns>Liste mit Dateiinformationen</returns>
		public static IList GetImages(DirectoryInfo directoryInfo)
		{
			Log.Trace(directoryInfo);
			IList images=new ArrayList();
			if (directoryInfo.Exists)
				try
				{
					// Only files whose lower-cased extension, without the dot, is in the handler
					// registry are counted; files with no extension are skipped.
					foreach (FileInfo file in directoryInfo.GetFiles())//alle Dateien durchgehen
					{
						string extension=file.Extension.ToLower();
						if (extension.Length>0)
						{
							extension=extension.Substring(1);
							if (HandlerRegistry.GetSupportedTypes().Contains(extension))
								images.Add(file);
						}
					}
				}
				catch(Exception){}
				return images;
		}

		/// <summary>
		/// Löscht das Menü und zeigt den Inhalt des aktuellen Verzeichnisses an,
		/// inklusive des Up-Eintrags, sofern es nicht das Wurzelverzeichnis ist
		/// </summary>
		public static void PrintDirectory()
		{
			Log.Trace();
			Clear();
			// The first line shows the current path with its image count; ".." follows only below
			// the root.
			AddLine(path.FullName,GetImages(path).Count.ToString());
			if (path.Root.FullName!=path.FullName)//Wenn es nicht ganz oben ist = Wurzelverzeichnis,
				AddLine("..",GetImages(path.Parent).Count.ToString());
			
			if (path.Exists)
				try
				{
					foreach (DirectoryInfo directory in path.GetDirectories())
						if (directory.Name[0]!='.')
							AddLine(directory.Name,GetImages(directory).Count.ToString());
				}
			catch(Exception){}
			HighLightLine=0;
		}

		/// <summary>
		/// Zeigt das Menü an, die OpenGL-Liste wird nur bei Bedarf neu erstellt
		/// </summary>
		public static void Display()
		{
			Log.Trace();
			// A Redraw pass compiles the list and draws it at once, so a changed menu shows in the
			// same frame.
			if (Redraw)
			{
				Gl.glNewList(OpenGlList,Gl.GL_COMPILE_AND_EXECUTE);
				DisplayOnscreenMenu();
				Gl.glEndList();

				Redraw=false;
			}
			else
				Gl.glCallList(OpenGlList);
		}

		/// <summary>
		/// Zeigt das Menü / die übergebenen Informationen
		/// </summary>
		private static void DisplayOnscreenMenu()
		{
			Log.Trace();
			IList lines=new ArrayList();

			for (int i=0;i<menuLines.Count;i++)
			{
				//Zeile wird zusammengesetzt
				IList characters=new ArrayList();
				lines.Add(characters);
				
				// Example: marked line "photos" with "12" in the second column becomes ">photos
				// (12pictures)"; a count of "" or "0" adds nothing.
				string completeLine=(i==HighLightLine?">":"  ")+menuLines[i]+"  ";
				
				string pictureCount=(string) menuPictureCounts[i];
				completeLine+=(pictureCount!=""&&pictureCount!="0"?" ("+pictureCount+"pictures)":"");

				Color color=Color.Black;
				Color backColor=Color.LightGray;
				if (i==HighLightLine)
				{
					color=Color.Red;
					backColor=Color.LightGray;
				}
				for (int j=0;j<completeLine.Length;j++)
					characters.Add(Font.CharToTexture(completeLine[j].ToString(),FontSize,color,backColor));
			}
			Gl.glPushMatrix();

			Gl.glDisable(Gl.GL_DEPTH_TEST);
			Gl.glEnable(Gl.GL_TEXTURE_2D);
			if (XMLFile.Configuration.Bool("Screen","UseTransparentMenus"))
			{
				Gl.glEnable(Gl.GL_BLEND);
				Gl.glBlendFunc(Gl.GL_SRC_COLOR,Gl.GL_ONE_MINUS_SRC_COLOR);
			}

			//Aller Texturen in den Menus sind bekannt, jetzt
			//können sie angezeigt werden
			int line=0;
			float maxX=-1000;
			foreach (IList lineCharacters in lines)
			{
				float xPos=MenuTopX;
				foreach (FontCharacter fontChar in lineCharacters)
				{
					// Character sizes are divided by 500 to turn pixels into model units, so a
					// 20-pixel-wide glyph is 0.04 wide.
					float maxxPos=(float)(xPos+fontChar.CharWidth/500.0);
					float maxyPos=(float)(fontChar.CharHeight/500.0);
					Gl.glBindTexture(Gl.GL_TEXTURE_2D,fontChar.CharacterID);
					Gl.glColor3ub(0,0,0);
					Gl.glBegin(Gl.GL_QUADS);
					Gl.glTexCoord2d(0,1);Gl.glVertex3d(xPos,MenuTopY-(line+1)*maxyPos,-1);
					Gl.glTexCoord2d(1,1);Gl.glVertex3d(maxxPos,MenuTopY-(line+1)*maxyPos,-1);
					Gl.glTexCoord2d(1,0);Gl.glVertex3d(maxxPos,MenuTopY-line*maxyPos,-1);
					Gl.glTexCoord2d(0,0);Gl.glVertex3d(xPos,MenuTopY-line*maxyPos,-1);
					Gl.glEnd();
					xPos=maxxPos;
				}

				//Leere Felder zeichnen, links
				if (xPos<maxX)
				{
					//die nimmt er einfach um die Highlight-Länge zu berechnen
					FontCharacter fontChar=Font.CharToTexture(" ",FontSize,Color.Black,Color.LightGray);
					float maxyPos=(float)(fontChar.CharHeight/500.0);
					Gl.glBindTexture(Gl.GL_TEXTURE_2D,fontChar.CharacterID);
					Gl.glColor3ub(0,0,0);
					Gl.glBegin(Gl.GL_QUADS);
					Gl.glTexCoord2d(0,1);Gl.glVertex3d(xPos,MenuTopY-(line+1)*maxyPos,-1);
					Gl.glTexCoord2d(1,1);Gl.glVertex3d(maxX,MenuTopY-(line+1)*maxyPos,-1);
					Gl.glTexCoord2d(1,0);Gl.glVertex3d(maxX,MenuTopY-line*maxyPos,-1);
					Gl.glTexCoord2d(0,0);Gl.glVertex3d(xPos,MenuTopY-line*maxyPos,-1);
					Gl.glEnd();
				}
				else if (xPos>maxX)
				{
					//Zwischen zwei Zeilen die Leerfelder noch ausfüllen
					if (line>0)
					{
						//die nimmt er einfach um die Highlight-Länge zu berechnen
						FontCharacter fontChar=Font.CharToTexture(" ",FontSize,Color.Black,Color.LightGray);
						float maxyPos=(float)(fontChar.CharHeight/500.0);
						Gl.glBindTexture(Gl.GL_TEXTURE_2D,fontChar.CharacterID);
						Gl.glColor3ub(0,0,0);
						Gl.glBegin(Gl.GL_QUADS);
						Gl.glTexCoord2d(0,1);Gl.glVertex3d(maxX,MenuTopY-line*maxyPos,-1);
						Gl.glTexCoord2d(1,1);Gl.glVertex3d(xPos,MenuTopY-line*maxyPos,-1);
						Gl.glTexCoord2d(1,0);Gl.glVertex3d(xPos,MenuTopY,-1);
						Gl.glTexCoord2d(0,0);Gl.glVertex3d(maxX,MenuTopY,-1);
						Gl.glEnd();
					}
					maxX=xPos;
				}
				line++;
			}

			//Hintergrund am Ende ausfüllen
			FontCharacter endFontChar=Font.CharToTexture(" ",FontSize,Color.LightGray,Color.Black);
			float maxspace=(float)(endFontChar.CharHeight/500.0);
			// Fills the whole menu rectangle, from the top-left corner to maxX and down line
			// heights, as the background.
			Drawing.PrintQuader(MenuTopX,MenuTopY,maxX,MenuTopY-line*maxspace);

			if (XMLFile.Configuration.Bool("Screen","UseTransparentMenus"))
				Gl.glDisable(Gl.GL_BLEND);
			Gl.glDisable(Gl.GL_TEXTURE_2D);
			Gl.glEnable(Gl.GL_DEPTH_TEST);
			Gl.glPopMatrix();
		}

		/// <summary>
		/// Menü wird gelöscht, highlightLine wird gelöscht
		/// </summary>
		public static void Clear()
		{
			Log.Trace();
			menuLines.Clear();
			menuPictureCounts.Clear();
			HighLightLine=-1;
			Redraw=true;
		}
		
		/// <summary>
		/// Fügt eine Zeile hinzu
		/// </summary>
		/// <param name="line">zeile</param>
		public static void AddLine(string line)
		{
			Log.Trace(line);
			menuLines.Add(line);
			menuPictureCounts.Add("");
			Redraw=true;
		}

		/// <summary>
		/// Fügt eine Zeile hinzu, die aus zwei abfragbaren Teilen besteht
		/// </summary>
		/// <param name="line">zeile</param>
		/// <param name="pictureCount">Anzahl der Bilder, zweiter Teil der Zeile</param>
		public static void AddLine(string line,string pictureCount)
		{
			Log.Trace(line,pictureCount);
			menuLines.Add(line);
			menuPictureCounts.Add(pictureCount);
			Redraw=true;
		}

		/// <summary>
		/// Schreibt die Bildinformationen des Picture aus
		/// </summary>
		/// <param name="picture">Picturinformationen</param>
		public static void PrintPictureInformations(Picture picture)
		{
			Log.Trace(picture);
			Clear();
			// Resets the font size, which other menus may have changed.
			FontSize=20;
			HighLightLine=-1;
			if (picture!=null)
			{
				AddLine(Path.GetFileName(picture.Path));
				AddLine("Size: "+picture.PictureWidth+"x"+picture.PictureHeight);
			}
			else
				AddLine("no image loaded");
		}
	}
}
