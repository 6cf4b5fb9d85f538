/*
 * Attribute value types with three-letter codes, running from Alfanumerico (STR) = 0 to Logico
 * (BIT) = 6; Alfanumerico is the default.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    public enum TiposDeAtributo
    {
        [Description("STR")]
        Alfanumerico,
        [Description("INT")]
        Entero,
        [Description("DEC")]
        Decimal,
        [Description("DTI")]
        FechaYHora,
        [Description("DAT")]
        Fecha,
        [Description("TIM")]
        Hora,
        [Description("BIT")]
        Logico
    }
}
