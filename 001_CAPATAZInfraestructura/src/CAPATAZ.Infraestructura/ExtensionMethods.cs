using System;
using System.Collections.Generic;
using System.ComponentModel;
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
	}
}
