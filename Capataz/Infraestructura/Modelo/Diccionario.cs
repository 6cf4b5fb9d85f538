namespace CAPATAZ.Infraestructura.Modelo
{
	/// <summary>
	/// La base de datos del Diccionario de Tango, según el TANGO.INI.
	/// </summary>
	public class Diccionario : IDiccionario
	{
		/// <summary>
		/// Holds only the two names. MotorMsSql uses them as DataSource and InitialCatalog.
		/// </summary>
		public Diccionario(string nombreDb, string nombreServidor)
		{
			NombreDb = nombreDb;
			NombreServer = nombreServidor;
		}

		public string NombreServer { get; }

		public string NombreDb { get; }
	}
}
