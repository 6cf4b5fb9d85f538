using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Modelo.Base;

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
			// Null becomes "". Surrounding spaces are ignored on both sides of the comparison.
			var txt = (description ?? "").Trim();
			// Enum members are the static fields. The IsStatic filter leaves out the instance
			// field that holds the underlying value.
			foreach (var field in typeof(T).GetFields().Where(f => f.IsStatic))
			{
				// A Description replaces the field name, so a member that has one matches only by
				// its Description.
				var nombre = (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description ?? field.Name;
				if (string.Equals(nombre.Trim(), txt, StringComparison.OrdinalIgnoreCase))
					return (T)field.GetValue(null);
			}
			// When nothing matches, including empty text, this throws instead of returning a
			// default.
			throw new ArgumentException($"'{txt}' no es la Description de ningún valor de la Enum {typeof(T).FullName}");
		}
	

		/// <summary>
		/// Devuelve la Description del valor de la Enum, o su nombre si no la tiene.
		/// </summary>
		public static string GetDescription<T>(this T value) where T : Enum
		{
			// A combined flags value or an undefined number has no field of that name, so GetField
			// gives null and the plain ToString is returned.
			var field = value.GetType().GetField(value.ToString());
			return (field == null ? null : (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute)?.Description) ?? value.ToString();
		}

		/// <summary>
		/// Devuelve el texto anterior al primer separador (todo el texto si no lo tiene).
		/// </summary>
		public static string FirstWord(this string txt, string separador)
		{
			// The match is ordinal, so culture has no effect. Neither txt nor separador may be
			// null.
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
		public static Type GetTypeSinDynamicProxy(this object obj) => obj.GetType().SinDynamicProxy();

		/// <summary>
		/// Devuelve el tipo; si es un proxy dinámico (Castle), el tipo que extiende.
		/// </summary>
		public static Type SinDynamicProxy(this Type tipo) => tipo.Namespace == "Castle.Proxies" ? tipo.BaseType : tipo;

		/// <summary>
		/// La palabra de índice indice (desde 0) del texto separado por separador; "" si no hay tantas.
		/// </summary>
		public static string GetWordNum(this string txt, int indice, string separador) =>
			txt.Words(separador).ElementAtOrDefault(indice) ?? "";

		/// <summary>
		/// La cantidad de palabras del texto separado por separador.
		/// </summary>
		public static int GetWordCount(this string txt, string separador) => txt.Words(separador).Count();

		/// <summary>
		/// Las últimas cantidad palabras del texto, unidas por el separador.
		/// </summary>
		public static string LastWordsString(this string txt, int cantidad, string separador)
		{
			// Skip is clamped at 0, so asking for more words than exist returns the whole text.
			// For example, "a.b.c" with cantidad 2 and "." gives "b.c".
			var palabras = txt.Words(separador).ToList();
			return string.Join(separador, palabras.Skip(Math.Max(0, palabras.Count - cantidad)));
		}

		/// <summary>
		/// Separa en palabras un nombre en PascalCase; con minusculas, las palabras siguientes a la primera van en minúsculas.
		/// </summary>
		public static string PascalToWords(this string txt, bool minusculas)
		{
			// Splits only between a lowercase and an uppercase letter, so acronyms stay together.
			// For example, "ClienteID" gives "Cliente ID", or "Cliente id" with minusculas.
			var palabras = System.Text.RegularExpressions.Regex.Split(txt, @"(?<=\p{Ll})(?=\p{Lu})");
			return string.Join(" ", palabras.Select((p, i) => minusculas && i > 0 ? p.ToLower() : p));
		}

		/// <summary>
		/// Verdad si el tipo es un Nullable&lt;T&gt;.
		/// </summary>
		public static bool IsNullable(this Type tipo) => tipo.IsGenericType && tipo.GetGenericTypeDefinition() == typeof(Nullable<>);

		/// <summary>
		/// Verdad si la propiedad es una colección (no un texto).
		/// </summary>
		public static bool EsColeccion(this PropertyInfo propInfo) =>
			propInfo.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(propInfo.PropertyType);

		/// <summary>
		/// Verdad si la propiedad puede tener una columna en la base de datos: no es [NotMapped] ni su [ColumnaDb] dice que no.
		/// </summary>
		public static bool EsMapeableEnDb(this PropertyInfo propInfo) =>
			!propInfo.IsDefined(typeof(NotMappedAttribute), true) &&
			propInfo.GetCustomAttribute<ColumnaDbAttribute>(true)?.Nombre != HasData.NoMapearEnDb;

		/// <summary>
		/// Verdad si la propiedad del objeto no tiene valor: null, texto en blanco, el valor por defecto o una colección vacía.
		/// </summary>
		public static bool EstaVacia(this PropertyInfo propInfo, object objeto)
		{
			// The getter runs here. A collection counts as empty when its enumerator yields no
			// first element.
			var valor = propInfo.GetValue(objeto);
			switch (valor)
			{
				case null:
					return true;
				case string texto:
					return string.IsNullOrWhiteSpace(texto);
				case IEnumerable coleccion:
					return !coleccion.GetEnumerator().MoveNext();
				default:
					// A value type is empty when it equals its default, so 0, false and
					// DateTime.MinValue count as empty. Any other reference type never does.
					return valor.GetType().IsValueType && valor.Equals(Activator.CreateInstance(valor.GetType()));
			}
		}

		/// <summary>
		/// Asigna a la propiedad Enum del objeto un valor de la base de datos: su número, o su Description o nombre.
		/// </summary>
		public static void SetPropiedadEnumFromObjectValue<T>(this PropertyInfo propInfo, T objeto, object valor)
		{
			// The property must be a non-nullable enum, because Enum.ToObject needs an enum type.
			var tipo = propInfo.PropertyType;
			object valorEnum;
			// DBNull and null give the enum's default, the value whose number is 0. Numeric text
			// is read as a number before any Description lookup is tried.
			if (valor is DBNull || valor is null)
				valorEnum = Activator.CreateInstance(tipo);
			else if (valor is string texto)
				valorEnum = long.TryParse(texto, out var numero) ? Enum.ToObject(tipo, numero) : texto.EnumValueFromDescription(tipo);
			else
				valorEnum = Enum.ToObject(tipo, valor);
			propInfo.SetValue(objeto, valorEnum);
		}

		/// <summary>
		/// Found only when Id has an integer type from SByte to UInt64. A nullable int has TypeCode
		/// Object and does not count.
		/// </summary>
		public static PropertyInfo GetPropertyId(this Type tipo) => GetPropertyEntera(tipo, "Id");

		public static PropertyInfo GetPropertyNumero(this Type tipo) => GetPropertyEntera(tipo, "Numero");

		/// <summary>
		/// Unlike Id and Numero, Codigo is matched by name alone and may be of any type.
		/// </summary>
		public static PropertyInfo GetPropertyCodigo(this Type tipo) =>
			tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == "Codigo");

		public static bool HasId(this Type tipo) => tipo.GetPropertyId() != null;

		public static bool HasNumero(this Type tipo) => tipo.GetPropertyNumero() != null;

		public static bool HasCodigo(this Type tipo) => tipo.GetPropertyCodigo() != null;

		// La propiedad de ese nombre, si es de un tipo entero.
		private static PropertyInfo GetPropertyEntera(Type tipo, string nombre) =>
			tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(p => p.Name == nombre && Type.GetTypeCode(p.PropertyType) >= TypeCode.SByte && Type.GetTypeCode(p.PropertyType) <= TypeCode.UInt64);

		/// <summary>
		/// Un objeto T con sus propiedades tomadas de las columnas del renglón: la de su [ColumnaDb] o, si no la tiene,
		/// la de su nombre, convertidas como se hidratan las entidades.
		/// </summary>
		public static T MapTo<T>(this DataRow renglon) where T : new()
		{
			var objeto = new T();
			// Only writable public properties are filled. A property with no matching column keeps
			// the value set by its constructor.
			foreach (var propiedad in typeof(T).GetProperties().Where(p => p.CanWrite))
			{
				var columna = renglon.Table.Columns.IndexOf(propiedad.GetNombreColumnaDB() ?? propiedad.Name);
				if (columna >= 0)
					EntidadPOCO.SetPropertyFromDataRow(renglon, columna, objeto, propiedad);
			}
			return objeto;
		}

		/// <summary>
		/// El color de un color conocido.
		/// </summary>
		public static Color GetColor(this KnownColor color) => Color.FromKnownColor(color);
	}
}
