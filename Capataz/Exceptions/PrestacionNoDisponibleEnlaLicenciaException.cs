/*
 * Exception for a feature missing from the license; EdicionCz keeps "N/D" unless the two-argument
 * constructor supplies an edition, since the initializer runs first.
 */
using System;

namespace CAPATAZ.Exceptions
{
	[Serializable]
	public class PrestacionNoDisponibleEnlaLicenciaException : Exception
	{
		public PrestacionNoDisponibleEnlaLicenciaException(string mensaje) : base(mensaje)
		{
		}
		public PrestacionNoDisponibleEnlaLicenciaException(string edicionCz, string mensaje) : this(mensaje) => EdicionCz = edicionCz;

		public string EdicionCz { get; } = "N/D";
	}
}
