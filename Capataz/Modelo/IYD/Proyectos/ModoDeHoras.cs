/*
 * Hours mode with three-letter codes: Indeterminado = 0 has an empty code, then values 1 to 3.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    public enum ModoDeHoras
    {
        [Description("")] Indeterminado = 0,
        [Description("KGB")] EnFuncionDeKgsBrutos,
        [Description("KGN")] EnFuncionDeKgsNetos,
        [Description("HRS")] PorHoras
    }
}
