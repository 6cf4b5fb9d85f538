/*
 * Value error kinds whose Description is the member's own number as text; for example,
 * TransaccionAnulada is 4 and carries "4".
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.Trazabilidad 
{
    public enum TipoErroresDeValor
    {
        [Description("0")]SinError = 0,
        [Description("1")]ErrorAutentificacion,
        [Description("2")]TransaccionRecepcionada,
        [Description("3")]TransaccionNoEncontrada,
        [Description("4")]TransaccionAnulada
    }
}
