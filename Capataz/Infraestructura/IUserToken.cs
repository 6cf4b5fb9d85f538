/*
 * Declares a session token that exposes a user, a Guid, a TipoToken kind, a dictionary and a
 * license certificate.
 */
namespace CAPATAZ.Infraestructura
{
	using CAPATAZ.Infraestructura.Modelo;
	using CAPATAZ.Modelo.Infraestructura;
	using System;

	public interface IUserToken
	{
		CertificadoDeLicenciaTg CertificadoDeLicenciaTg { get; }
		IDiccionario Diccionario { get; }
		Guid Guid { get; }
		TipoToken TipoToken { get; }
		Usuario Usuario { get; }
	}
}
