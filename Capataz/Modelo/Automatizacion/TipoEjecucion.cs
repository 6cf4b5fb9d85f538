/*
 * Single (U) or repeating (R) execution; Unica is 0 and the default.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.Automatizacion


{
    public enum TipoEjecucion
    {
        [Description("U")]
        Unica,
        [Description("R")]
        Repetitiva
    }
}
