using System;
using System.Collections;
using System.IO;
using Tao.OpenGl;
using Tao.FreeGlut;
using Oaip.Config;
using Oaip.Control.Functions;

namespace Oaip.Picture
{
	/// <summary>
	/// Verwaltet die Bilder des aktuellen Verzeichnisses und hält die nächsten Bilder im Voraus geladen
	/// </summary>
	public class PictureCache
	{
		private static Random random = new Random();

		/// <summary>
		/// Verzeichnis, dessen Bilder gezeigt werden
		/// </summary>
		private string path = "";

		/// <summary>
		/// Pfade der Bilddateien des Verzeichnisses, nach Namen sortiert
		/// </summary>
		private ArrayList files = new ArrayList();

		/// <summary>
		/// Index des aktuellen Bildes in files, -1 wenn kein Bild geladen ist
		/// </summary>
		private int index = -1;

		/// <summary>
		/// Im Voraus geladene Bilder nach Pfad
		/// </summary>
		private Hashtable pictures = new Hashtable();

		/// <summary>
		/// Filter für das aktuelle und alle danach gezeigten Bilder
		/// </summary>
		private int filter = Gl.GL_LINEAR;

		/// <summary>
		/// Das aktuelle Bild
		/// </summary>
		public Picture Picture
		{
			get { return CurrentPicture.Get(); }
		}

		/// <summary>
		/// Gibt das Verzeichnis zurück, dessen Bilder gezeigt werden
		/// </summary>
		public string GetPath()
		{
			Log.Trace();
			return path;
		}

		/// <summary>
		/// Liest das Verzeichnis ein und zeigt das angegebene Bild, sonst das erste
		/// </summary>
		/// <param name="path">Bilddatei oder Verzeichnis</param>
		/// <param name="redraw">Gibt an, ob sofort neu gezeichnet wird</param>
		public void RescanDirectory(string path, bool redraw)
		{
			Log.Trace(path, redraw);
			string file = File.Exists(path) ? new FileInfo(path).FullName : "";
			this.path = file != "" ? new FileInfo(path).DirectoryName : new DirectoryInfo(path).FullName;
			ScanFiles(file);
			ShowPicture(false);
			if (redraw)
			{
				OAIP.Redraw(true);
			}
		}

		/// <summary>
		/// Liest das aktuelle Verzeichnis neu ein, das aktuelle Bild bleibt, falls es noch da ist
		/// </summary>
		public void RescanDirectory(bool noreset)
		{
			Log.Trace(noreset);
			ScanFiles(Picture != null ? Picture.Path : "");
			ChangePicture(0, noreset);
		}

		public void NextPicture(bool noreset)
		{
			Log.Trace(noreset);
			ChangePicture(1, noreset);
		}

		public void PreviousPicture(bool noreset)
		{
			Log.Trace(noreset);
			ChangePicture(-1, noreset);
		}

		public void Next10Picture(bool noreset)
		{
			Log.Trace(noreset);
			ChangePicture(10, noreset);
		}

		public void Previous10Picture(bool noreset)
		{
			Log.Trace(noreset);
			ChangePicture(-10, noreset);
		}

		public void RandomPicture(bool noreset)
		{
			Log.Trace(noreset);
			ChangePicture(random.Next(files.Count) - index, noreset);
		}

		/// <summary>
		/// Löscht die Datei des aktuellen Bildes und zeigt das Bild, das nun an seiner Stelle steht
		/// </summary>
		public void DeletePicture(bool noreset)
		{
			Log.Trace(noreset);
			if (index >= 0)
			{
				File.Delete((string) files[index]);
				files.RemoveAt(index);
				index = files.Count > 0 ? index % files.Count : -1;
			}
			ChangePicture(0, noreset);
		}

		/// <summary>
		/// Setzt den Filter (GL_NEAREST oder GL_LINEAR) für das aktuelle und alle danach gezeigten Bilder
		/// </summary>
		public void ChangePictureFilter(int filter)
		{
			Log.Trace(filter);
			this.filter = filter;
			if (Picture != null)
			{
				Picture.FilterPicture(filter);
			}
		}

		/// <summary>
		/// Lädt die count Bilder nach dem aktuellen im Voraus, alle anderen geladenen werden freigegeben
		/// </summary>
		public void FillCache(int count)
		{
			Log.Trace(count);
			Hashtable kept = new Hashtable();
			// Nie mehr Bilder als die übrigen des Verzeichnisses, das aktuelle wird nicht geladen
			for (int i = 1; i <= count && i < files.Count; i++)
			{
				string file = (string) files[(index + i) % files.Count];
				kept[file] = pictures.ContainsKey(file) ? pictures[file] : new Picture(file, this);
			}
			foreach (string file in pictures.Keys)
			{
				if (!kept.ContainsKey(file))
				{
					Picture.Free((Picture) pictures[file]);
				}
			}
			pictures = kept;
		}

		/// <summary>
		/// Zeichnet das aktuelle Bild, das Menü oder die Bildinformationen und die Mausfunktionen
		/// </summary>
		public void Display()
		{
			Log.Trace();
			Gl.glViewport(0, 0, OAIP.width, OAIP.height);
			Gl.glMatrixMode(Gl.GL_PROJECTION);
			Gl.glLoadIdentity();
			// In der Tiefe 1 reicht das Fenster von -4/3 bis 4/3 und von -1 bis 1, so füllt ein 4:3-Bild
			// beim Zoom 0 das Fenster; die Tiefen 2^-9 bis 2^5 der Zoomstufen bleiben sichtbar
			Glu.gluPerspective(90, 4.0 / 3.0, 0.001, 100);
			Gl.glMatrixMode(Gl.GL_MODELVIEW);
			Gl.glLoadIdentity();
			Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
			if (Picture != null)
			{
				// Beleuchtet mit der Farbe des Bildes und ohne Umgebungslicht, so verdunkelt Light das Bild
				Gl.glLightModelfv(Gl.GL_LIGHT_MODEL_AMBIENT, new float[] { 0, 0, 0, 1 });
				Gl.glEnable(Gl.GL_LIGHTING);
				Gl.glEnable(Gl.GL_LIGHT0);
				Gl.glEnable(Gl.GL_COLOR_MATERIAL);
				Gl.glTexEnvi(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE);
				Picture.DisplayPicture();
				Gl.glDisable(Gl.GL_LIGHTING);
			}
			// Menü und Mausfunktionen zeigen die Texturen ihrer Zeichen unverändert
			Gl.glTexEnvi(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_REPLACE);
			if (OnscreenMenu.MenuShown || XMLFile.Configuration.Bool("Screen", "ShowOnScreenInfo"))
			{
				OnscreenMenu.Display();
			}
			MouseFunction.Display();
			Glut.glutSwapBuffers();
		}

		/// <summary>
		/// Liest die Bilddateien des Verzeichnisses, das aktuelle Bild wird file, sonst das erste
		/// </summary>
		private void ScanFiles(string file)
		{
			Log.Trace(file);
			files = new ArrayList();
			foreach (FileInfo image in OnscreenMenu.GetImages(new DirectoryInfo(path)))
			{
				files.Add(image.FullName);
			}
			files.Sort();
			index = files.IndexOf(file);
			if (index < 0 && files.Count > 0)
			{
				index = 0;
			}
		}

		/// <summary>
		/// Geht step Bilder weiter, über die Enden der Liste hinweg; der Cache wird gefüllt, sobald
		/// die Animation das neue Bild zeigt
		/// </summary>
		private void ChangePicture(int step, bool noreset)
		{
			Log.Trace(step, noreset);
			if (files.Count > 0)
			{
				// -10 vom Index 3 bei 12 Bildern gibt 5
				index = ((index + step) % files.Count + files.Count) % files.Count;
			}
			ShowPicture(noreset);
			Timer.Register(10, new Glut.TimerCallback(Redraw), 0);
		}

		/// <summary>
		/// Zeigt das Bild am aktuellen Index, ein im Voraus geladenes wird übernommen
		/// </summary>
		private void ShowPicture(bool noreset)
		{
			Log.Trace(noreset);
			string file = index < 0 ? "" : (string) files[index];
			bool same = Picture != null && Picture.Path == file;
			Picture picture = same ? Picture : pictures[file] as Picture;
			pictures.Remove(file);
			CurrentPicture.SetOrLoad(picture, file, this, !same, !noreset);
			if (Picture != null)
			{
				Picture.FilterPicture(filter);
			}
			else if (!OnscreenMenu.MenuShown)
			{
				OnscreenMenu.PrintPictureInformations(null);
			}
		}

		private void Redraw(int value)
		{
			Log.Trace(value);
			OAIP.Redraw(true);
		}
	}
}
