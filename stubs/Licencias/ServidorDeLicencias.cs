// STAND-IN del servidor de licencias de CAPATAZ, que estas máquinas no tienen. Siempre rechaza: no otorga
// certificado a ninguna llave, así que todo lo que depende de la licencia queda sin habilitar.
using CAPATAZ.Exceptions;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Licencias
{
	public static class ServidorDeLicencias
	{
		public static CertificadoDeLicencia GetCertificado(LlaveCz llave) =>
			throw new PrestacionNoDisponibleEnlaLicenciaException($"El servidor de licencias de CAPATAZ no otorgó un certificado para la llave {llave.Numero}.");
	}
}
