/*
 * Repetition unit, hours (H) or minutes (M); Horas is 0 and the default.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.Automatizacion
{
    public enum UMedRepeticion
    {
        [Description("H")]
        Horas,
        [Description("M")]
        Minutos
    }
}
