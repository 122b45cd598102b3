using System.Diagnostics;
using System.Reflection;
using System;
using log4net;
using log4net.Config;

namespace Oaip
{

	/// <summary>
	/// Stellt ein Programm zum Verwalten aller Log-Ausgaben dar
	/// </summary>
	public class Log
	{
		/// <summary>
		/// log4net wird einmal beim Start konfiguriert, so dass Info bis Fatal auf der Konsole erscheinen
		/// </summary>
		static Log()
		{
			BasicConfigurator.Configure();
		}

		/// <summary>
		/// Einstiegspunkt zum Verfolgen des Methodenflusses, erzeugt derzeit keine Ausgabe
		/// </summary>
		/// <param name="parameter">Variablen der akt. Methode</param>
		public static void Trace(params object[] parameter)
		{
		}

		/// <summary>
		/// Zeigt Nachrichten an (normaler Nutzer)
		/// </summary>
		/// <param name="str">Meldung</param>
		/// <param name="parameter">Variablen die dabei angegeben werden sollen</param>
		public static void Show(string str, params object[] parameter)
		{
			// str is a composite format string; braces without a matching argument throw a
			// FormatException.
			Console.WriteLine(str,parameter);
		}
		
		/// <summary>
		/// Zeigt Debug-Nachrichten an (wichtige Debuginformationen)
		/// </summary>
		/// <param name="str">Meldung</param>
		/// <param name="parameter">Variablen die dabei angegeben werden sollen</param>
		public static void Debug(string str, params object[] parameter)
		{
			try
			{
				MethodBase method=GetCallingMethod();
				ILog logger=GetLogger(method);
				logger.Debug(method.Name+"() "+string.Format(str,parameter));
			} 
			catch(Exception){}
		}

		/// <summary>
		/// Zeigt Info-Nachrichten an (Nachrichten die einem Debugger helfen)
		/// </summary>
		/// <param name="str">Meldung</param>
		/// <param name="parameter">Variablen die dabei angegeben werden sollen</param>
		public static void Info(string str, params object[] parameter)
		{
			try
			{
				MethodBase method=GetCallingMethod();
				ILog logger=GetLogger(method);
				logger.Info(method.Name+"() "+string.Format(str,parameter));
			}
			catch(Exception){Show("INFO  "+str,parameter);}
		}

		/// <summary>
		/// Zeigt Warnungen an
		/// </summary>
		/// <param name="str">Meldung</param>
		/// <param name="parameter">Variablen die dabei angegeben werden sollen</param>
		public static void Warn(string str, params object[] parameter)
		{
			try
			{
				MethodBase method=GetCallingMethod();
				ILog logger=GetLogger(method);
				logger.Warn(method.Name+"() "+string.Format(str,parameter));
			}
			catch(Exception){Show("WARN  "+str,parameter);}
		}

		/// <summary>
		/// Zeigt Fehler an, das Programm kann aber weiterlaufen
		/// </summary>
		/// <param name="str">Meldung</param>
		/// <param name="parameter">Variablen die dabei angegeben werden sollen</param>
		public static void Error(string str, params object[] parameter)
		{
			try
			{
				MethodBase method=GetCallingMethod();
				ILog logger=GetLogger(method);
				logger.Error(method.Name+"() "+string.Format(str,parameter));
			}
			catch(Exception){Show("ERROR "+str,parameter);}
		}

		/// <summary>
		/// Zeigt Fehlermeldungen an
		/// </summary>
		/// <param name="str">Meldung</param>
		/// <param name="parameter">Variablen die dabei angegeben werden sollen</param>
		public static void Fatal(string str, params object[] parameter)
		{
			try
			{
				MethodBase method=GetCallingMethod();
				ILog logger=GetLogger(method);
				logger.Fatal(method.Name+"() "+string.Format(str,parameter));
			}
			catch(Exception){Show("FATAL "+str,parameter);}
		}

		/// <summary>
		/// Gibt die aufrufende Methode zurück
		/// </summary>
		/// <returns>Methode</returns>
		private static MethodBase GetCallingMethod()
		{
			try
			{
				StackTrace trace=new StackTrace();
				// Frame 2 skips this method and the Log method itself, giving that method's
				// caller; it must be called directly from a Log method.
				return trace.GetFrame(2).GetMethod();
			}
			catch(Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Gibt den Logger für die Klasse der Methode zurück
		/// </summary>
		/// <param name="method">Methode</param>
		/// <returns>Logger</returns>
		private static ILog GetLogger(MethodBase method)
		{
			// A null method throws here, and the calling log method then falls back to console
			// output.
			return LogManager.GetLogger(method.DeclaringType);
		}
	}
}
