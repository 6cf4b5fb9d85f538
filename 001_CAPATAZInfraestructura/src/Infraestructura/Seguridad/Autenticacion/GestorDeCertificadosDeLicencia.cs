using CAPATAZ.Exceptions;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Infraestructura.Seguridad.Autenticacion
{
    public class GestorDeCertificadosDeLicencia
    {
        public CertificadoDeLicencia GetCertificado()
        {
            throw new PrestacionNoDisponibleEnlaLicenciaException("No hay un certificado de licencia de CAPATAZ para este equipo.");
        }
    }
}
