/*
 * Access-denied exception; the two-argument form appends "CodigoProceso: <code>" on a new line to
 * the message and keeps the code, which the one-argument form leaves null.
 */
using System;

namespace CAPATAZ.Exceptions
{
	[Serializable]
	public class AccesoDenegadoException : Exception
	{
	    public AccesoDenegadoException(string mensaje) : base(mensaje) { }
		public AccesoDenegadoException(string codigoProceso, string mensaje) : this($"{mensaje}\r\nCodigoProceso: {codigoProceso}") => CodigoProceso = codigoProceso;

		public string CodigoProceso { get; }
	}
}
