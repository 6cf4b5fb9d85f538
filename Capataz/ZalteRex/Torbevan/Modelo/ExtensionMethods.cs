namespace ZalteRex.Torbevan.Modelo
{
	using System;

	/// <summary>
	/// Métodos de extensión para algunos de los tipos usados en las clases del proyecto.
	/// </summary>
	public static class ExtensionMethods
	{
		/// <summary>
		/// Convierte el nombre de un PascalCase en un nombre en texto.
		/// </summary>
		/// <param name="camelText"></param>
		/// <returns></returns>
		public static string CamelToSpaces(this string camelText)
		{
			// Inserts a space before each capital run that does not start a word, so
			// "CostoDeEnvio" becomes "Costo De Envio".
			var txt = System.Text.RegularExpressions.Regex.Replace(camelText, "(\\B[A-Z]+?(?=[A-Z][^A-Z])|\\B[A-Z]+?(?=[^A-Z]))", " $1");
			txt = System.Text.RegularExpressions.Regex.Replace(txt, "(\\d)", " $1");
			// Splitting digits leaves "Plan12" as "Plan 1 2"; this step rejoins it to "Plan 12".
			txt = System.Text.RegularExpressions.Regex.Replace(txt, "(\\d) (\\d)", "$1$2");
			// Connectors are lowered only when spaced on both sides, so a leading "De" keeps its
			// capital.
			return (txt.Replace(" De ", " de ").Replace(" Con ", " con ").Replace(" Mas ", " mas ").Replace(" Más ", " más ").Replace(" Menos ", " menos ").Replace(" Antes ", " antes ").Replace(" Después ", " después ").Replace(" Por ", " por ").Replace(" Sin ", " sin "));
		}
	}
}
