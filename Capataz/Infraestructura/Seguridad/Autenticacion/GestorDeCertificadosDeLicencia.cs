using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Licencias;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Infraestructura.Seguridad.Autenticacion
{
    /// <summary>
    /// Each call asks ServidorDeLicencias again; nothing is cached here.
    /// </summary>
    public class GestorDeCertificadosDeLicencia
    {
        /// <summary>
        /// El certificado de la licencia de CAPATAZ de la llave de este equipo, que otorga el servidor de licencias.
        /// </summary>
        public virtual CertificadoDeLicencia GetCertificado() => ServidorDeLicencias.GetCertificado(Config.LlaveCz);
    }
}
