/*
 * Certification state: an empty code for Desconocido (0), G for Generada and A for Anulada.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    public enum EstadoDeCertificacion
    {
        [Description("")] Desconocido = 0,
        [Description("G")] Generada,
        [Description("A")] Anulada,
    }
}
