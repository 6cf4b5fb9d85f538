using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace CAPATAZ
{
	/// <summary>
	/// Métodos de extensión comunes a todo CAPATAZ.
	/// </summary>
	public static class ExtensionMethods
	{
		/// <summary>
		/// Devuelve las líneas de un texto, sin sus fines de línea.
		/// </summary>
		public static List<string> GetLines(this string txt) =>
			(txt ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();

		/// <summary>
		/// Devuelve el valor de la Enum cuya Description (o, si no la tiene, cuyo nombre) es el texto, sin importar mayúsculas.
		/// </summary>
		public static T GetEnumValue<T>(this string description) where T : struct, IConvertible
		{
			var txt = (description ?? "").Trim();
			foreach (var field in typeof(T).GetFields().Where(f => f.IsStatic))
			{
				var nombre = (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description ?? field.Name;
				if (string.Equals(nombre.Trim(), txt, StringComparison.OrdinalIgnoreCase))
					return (T)field.GetValue(null);
			}
			throw new ArgumentException($"'{txt}' no es la Description de ningún valor de la Enum {typeof(T).FullName}");
		}
	

		/// <summary>
		/// Devuelve la Description del valor de la Enum, o su nombre si no la tiene.
		/// </summary>
		public static string GetDescription(this Enum value)
		{
			var field = value.GetType().GetField(value.ToString());
			return (field == null ? null : (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description) ?? value.ToString();
		}

		/// <summary>
		/// Devuelve el texto anterior al primer separador (todo el texto si no lo tiene).
		/// </summary>
		public static string FirstWord(this string txt, string separador)
		{
			var idx = txt.IndexOf(separador, StringComparison.Ordinal);
			return idx < 0 ? txt : txt.Substring(0, idx);
		}

		/// <summary>
		/// Devuelve el texto posterior al último separador (todo el texto si no lo tiene).
		/// </summary>
		public static string LastWord(this string txt, char separador) => txt.Substring(txt.LastIndexOf(separador) + 1);

		/// <summary>
		/// Reemplaza los caracteres que no pueden ir en un nombre de archivo.
		/// </summary>
		public static string QuitaInvalidCharsForFileName(this string nombre, string reemplazo) =>
			Path.GetInvalidFileNameChars().Aggregate(nombre, (n, c) => n.Replace(c.ToString(), reemplazo));

		/// <summary>
		/// Graba el texto en un archivo nuevo.
		/// </summary>
		public static void ToNewFile(this string txt, string fileName) => VFP.StrToFile(txt, fileName, false);

		/// <summary>
		/// Convierte una versión numérica sin puntos (ejemplo: 2110120) en una Version.
		/// </summary>
		public static Version ToVersion(this int version) => VersionHelper.GetVersionFromString(version.ToString());

		/// <summary>
		/// Devuelve el tipo del objeto; si es un proxy dinámico (Castle), el tipo que extiende.
		/// </summary>
		public static Type GetTypeSinDynamicProxy(this object obj)
		{
			var tipo = obj.GetType();
			return tipo.Namespace == "Castle.Proxies" ? tipo.BaseType : tipo;
		}
	}
}
