/*
 * Maps lowercase file extensions to picture type handlers, so that a file path resolves to the
 * handler that loads it. Public RegisterHandler adds a handler under each extension it reports.
 * GetHandlerForFile takes a file's extension and looks it up, throwing NoHandlerFoundException
 * when none matches.
 */
using System;
using System.Collections;
using System.IO;

namespace Oaip.Picture.Picturetypes
{
	/// <summary>
	/// Registry of the picture type handlers by file extension
	/// </summary>
	public class HandlerRegistry
	{		
		private static Hashtable handlerRepository = new Hashtable();
		private static IList registeredHandler = new ArrayList();
		
        private static void RegisterHandler(string extension, TypeHandler handler)
		{
			Log.Trace(extension, handler);
			// A later handler that reports the same extension replaces the earlier one.
			handlerRepository[extension] = handler;
			if (!registeredHandler.Contains(handler)) 
			{
				registeredHandler.Add(handler);
			}
		}

        public static void RegisterHandler(TypeHandler handler) 
		{	
			Log.Trace(handler);
			foreach (string extension in handler.FileExtensions()) 
			{
				RegisterHandler(extension, handler);
			}
		}

        public static IList GetSupportedTypes()
		{
			Log.Trace();
			IList types = new ArrayList();
			foreach (string key in handlerRepository.Keys) 
			{
				types.Add(key);
			}			
			return types;
		}
		
        public static TypeHandler GetHandlerForFile(string file) 
		{
			Log.Trace(file);
			FileInfo fileInfo = new FileInfo(file);
			// The extension is lowercased and stripped of its dot, so "Photo.JPG" gives "jpg".
			// Handlers must therefore register lowercase extensions, and a file with no extension
			// looks up an empty string.
			string extension = fileInfo.Extension.ToLower().TrimStart('.');
			return GetHandlerForExtension(extension);
		}
		
        public static TypeHandler GetHandlerForExtension(string extension) 
		{			
			Log.Trace(extension);
			if(handlerRepository.ContainsKey(extension))
			{				
				return (TypeHandler) (handlerRepository[extension]);
			}
			else
			{
				throw new NoHandlerFoundException(string.Format("No handler for '{0}' found", extension));
			}
		}
	}
}
