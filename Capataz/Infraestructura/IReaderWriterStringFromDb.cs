namespace CAPATAZ.Infraestructura
{
	///<summary>
	/// Lector/escritor de parámetros guardados en la base de datos de la empresa.
	///</summary>
	public interface IReaderWriterStringFromDb : IReaderWriterString
	{
	}
}
