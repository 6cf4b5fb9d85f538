using System;

namespace CAPATAZ.Exceptions
{
	/// <summary>
	/// No se pudo establecer la conexión con la base de datos.
	/// </summary>
	[Serializable]
	public class FalloDeConexionException : Exception
	{
		/// <summary>
		/// Takes only a message, so an underlying exception is not chained as the inner exception.
		/// </summary>
		public FalloDeConexionException(string mensaje) : base(mensaje)
		{
		}
	}
}
