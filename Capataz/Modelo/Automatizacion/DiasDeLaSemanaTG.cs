/*
 * Weekdays with three-letter codes, numbered Domingo = 1 to Sabado = 7. System.DayOfWeek starts
 * Sunday at 0, so a direct cast from it yields Ninguno for Sunday.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.Automatizacion


{
    public enum DiasDeLaSemanaTG
    {
        [Description("")]
        Ninguno = 0,
        [Description("DOM")]
        Domingo,
        [Description("LUN")]
        Lunes,
        [Description("MAR")]
        Martes,
        [Description("MIE")]
        Miercoles,
        [Description("JUE")]
        Jueves,
        [Description("VIE")]
        Viernes,
        [Description("SAB")]
        Sabado
    }
}
