namespace CAPATAZ.Infraestructura
{
	using CAPATAZ.Modelo;

	///<summary>
	/// Interfaz para un lector/escritor de archivo de texto plano
	///</summary>
	public interface IReaderWriterString
	{
		///<summary>
		/// Borra la entrada requerida
		/// </summary>
		void DeleteEntry(string section, string entry);
		/// <summary>
		/// Borra la sección indicada
		/// </summary>
		int DeleteSection(string section);
		/// <summary>
		/// Busca si existe la entrada clave  en la sección
		/// </summary>
		bool HasEntry(string section, string entry);
		/// <summary>
		/// Busca si la sección existe
		/// </summary>
		bool HasSection(string section);
		/// <summary>
		/// Obtiene el valor de una entrada y sección específica.
		/// </summary>
		string Read(string section, string entry);

		/// <summary>
		/// Obtiene el valor de una entrada y sección específica.
		/// </summary>
		string Read(string section, string entry, TiposDeEntidad tipoDeEntidad);

		/// <summary>
		/// Escribe un valor correspondiente
		/// con la Key Entry dentro de la sección
		/// </summary>
		void Write(string section, string entry, string value);

		/// <summary>
		/// Escribe un valor correspondiente
		/// con la Key Entry dentro de la sección
		/// </summary>
		void Write(string section, string entry, TiposDeEntidad tipoDeEntidad, string value);
	}
}
