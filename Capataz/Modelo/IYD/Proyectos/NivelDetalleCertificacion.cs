/*
 * Byte-backed detail level; Ambos = 3 equals Proyecto (1) plus Items (2), though the enum carries
 * no Flags attribute.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    public enum NivelDetalleCertificacion : byte
    {
        [Description("")] Desconocido = 0,
        [Description("NO")] Proyecto = 1,
        [Description("SOLO ITEMS")] Items = 2,
        [Description("SI")] Ambos = 3
    }
}
