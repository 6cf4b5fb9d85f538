/*
 * Inspection order states coded G, A and C; Generada is 0 and the default.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    public enum EstadosDeOI
    {
        [Description("G")]
        Generada,
        [Description("A")]
        Anulada,
        [Description("C")]
        Cerrada
    }
}
