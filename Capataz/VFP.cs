/*
 * String and file helpers: path building, extension and name extraction, left and right cuts,
 * capitalizing, and a text-file writer that retries; several are string extension methods, and
 * ForcePath reuses AddBs.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace CAPATAZ
{
	// Funciones de VFP
	internal static class VFP
	{
		/// <summary>
		/// Null or blank input gives ""; trailing spaces are trimmed first, so "C:\dir  " becomes
		/// "C:\dir\", and an existing trailing backslash is not doubled.
		/// </summary>
		internal static string AddBs(this string path)
		{
			if (string.IsNullOrWhiteSpace(path)) return "";
			string ruta = path.TrimEnd();
			if (!ruta.EndsWith("\\")) ruta = $"{ruta}{"\\"}";
			return ruta;
		}

		internal static string ForceExt(this string fileName, string fileExtension) => Path.ChangeExtension(fileName, fileExtension);
		
		internal static string ForcePath(string fileName, string path)
		{
			if (string.IsNullOrWhiteSpace(path)) return fileName;

			// A path with no extension is taken as a folder and given a trailing backslash so
			// GetDirectoryName returns that folder itself: ForcePath("a\b.txt", "C:\out") gives
			// "C:\out\b.txt".
			string ext = Path.GetExtension(path);
			if (string.IsNullOrWhiteSpace(ext)) path = AddBs(path);

			string directorio = Path.GetDirectoryName(path);
			// GetDirectoryName returns null for a root such as "C:\", so the root is used instead.
			if (directorio is null) directorio = Path.GetPathRoot(path);

			string nombreArchivo = Path.GetFileName(fileName);

			return AddBs(directorio) + nombreArchivo;
		}
		
		internal static string JustExt(string fullPath) => Path.GetExtension(fullPath).TrimStart(new char[] { '.' });

		internal static string JustFName(string fullPath) => Path.GetFileName(fullPath);

		internal static string JustPath(string fullPath)
		{
			if (string.IsNullOrWhiteSpace(fullPath)) return "";
			string directorio = Path.GetDirectoryName(fullPath);
			// A root has no parent folder, so the root itself is returned.
			if (string.IsNullOrWhiteSpace(directorio)) directorio = Path.GetPathRoot(fullPath);
			return directorio;
		}
		
		internal static string JustStem(string fullPath)
		{
			// Characters that Path reports as invalid are removed first, so
			// GetFileNameWithoutExtension gets a string it accepts.
			foreach (char caracterProhibidoEnNombreDeArchivo in Path.GetInvalidPathChars()) fullPath = fullPath.Replace(caracterProhibidoEnNombreDeArchivo.ToString(), "");
			return Path.GetFileNameWithoutExtension(fullPath);
		}
		
		internal static string Left(this string txt, int longitud)
		{
			// Null or empty text comes back unchanged, as does a count at or past the length;
			// "ABCDE".Left(2) is "AB", and a count of 0 or less gives "".
			if (string.IsNullOrEmpty(txt) || longitud >= txt.Length) return txt;
			if (longitud < 1) 
				return string.Empty;
			else
				return txt.Substring(0, longitud);
		}
		
		/// <summary>
		/// Only the first character of the whole text is capitalized: "hELLO wORLD" becomes "Hello
		/// world".
		/// </summary>
		internal static string ToProper(this string txt)
		{
			if (string.IsNullOrEmpty(txt)) 
				return txt;
			else
				return txt.Substring(0, 1).ToUpper() + txt.Substring(1).ToLower();
		}

		internal static string Right(this string txt, int longitud)
		{
			// Same rules counted from the end: "ABCDE".Right(2) is "DE".
			if (string.IsNullOrEmpty(txt) || longitud >= txt.Length) return txt;
			if (longitud < 1) 
				return string.Empty;
			else
				return txt.Substring(txt.Length - longitud);
		}

		/// <summary>
		/// The default encoding is UTF-8; the codPage overload resolves its code page through
		/// Encoding.GetEncoding.
		/// </summary>
		internal static void StrToFile(string txt, string fileName, bool agrega) => StrToFile(txt, fileName, agrega, Encoding.UTF8);
		
		internal static void StrToFile(string txt, string fileName, bool agrega,  int codPage) => StrToFile(txt, fileName, agrega, Encoding.GetEncoding(codPage));

		internal static void StrToFile(string txt, string fileName, bool agrega, Encoding encoding)
		{
			// con este tipo de cosas VFP era un artista !!!
			if (File.Exists(fileName) && File.GetAttributes(fileName).HasFlag(FileAttributes.ReadOnly)) // el archivo existe y es solo lectura -> no puedo escribir/borrar -> ¡error!
				throw new IOException(fileName + " es ReadOnly!!!");
			// A read-only target fails at once, before this loop; only IOException and
			// UnauthorizedAccessException are retried, up to 20 attempts with 100 ms pauses, and
			// the last failure is rethrown.
			int cantidadMaximaDeIntentos = 20;
			int i = 0;
			while (i < cantidadMaximaDeIntentos)
			{
				try
				{
					if (agrega) // agrego al final
						File.AppendAllText(fileName, txt, encoding);
					else // creo archivo nuevo
					{
						File.WriteAllText(fileName, txt, encoding);
						// Overwriting an existing file keeps its old creation time, so the
						// creation time is reset to now.
						File.SetCreationTimeUtc(fileName, DateTime.UtcNow); // actualizo la fecha de creación. Hace falta!!
					}
					return;
				}
				catch (Exception ex)
				{
					if (ex is IOException || ex is UnauthorizedAccessException)
					{
						if (i + 1 == cantidadMaximaDeIntentos) throw ex;
						Thread.Sleep(100); // si acceso a disco concurrente hay que esperar algo!
					}
					else
						throw;
				}
				i++;
			}
		}
	}
}
