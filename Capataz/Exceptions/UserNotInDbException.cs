using System;

namespace CAPATAZ.Exceptions
{
	/// <summary>
	/// El usuario está dado de baja para acceder a la base de datos.
	/// </summary>
	[Serializable]
	public class UserNotInDbException : Exception
	{
		/// <summary>
		/// Takes only a message, so an underlying exception is not chained as the inner exception.
		/// </summary>
		public UserNotInDbException(string mensaje) : base(mensaje)
		{
		}
	}
}
