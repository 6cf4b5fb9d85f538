/*
 * Fixed (F) or relative (R) monthly day; Fijo is 0 and the default.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.Automatizacion
{
    public enum TipoDiaMensualFoR
    {
        [Description("F")]
        Fijo,
        [Description("R")]
        Relativo
    }
}
