namespace CAPATAZ.Infraestructura
{
	/// <summary>
	/// Interface para soportar Subsecciones.
	/// </summary>
	public interface IHasSubSections
	{
		/// <summary>
		/// Subsections are looked up under one parent section and returned as names.
		/// </summary>
		string[] GetSubSections(string section);
	}
}
