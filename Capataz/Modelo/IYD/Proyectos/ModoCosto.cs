/*
 * Costing basis with two-letter codes: Indeterminado = 0 has an empty code, then PorKgsBrutos = 1
 * through PorImporte = 4.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    public enum ModoDeCosto
    {
        [Description("")] Indeterminado = 0,
        [Description("KB")] PorKgsBrutos,
        [Description("KN")] PorKgsNetos,
        [Description("HS")] PorHoras,
        [Description("IM")] PorImporte,
    }
}
