/*
 * Indirect cost types with three-letter codes, from Materiales = 0 to Directo = 5.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD
{
    public enum TipoCostoIndirecto
    {
        [Description("MAT")] Materiales = 0,
        [Description("OPE")] Operaciones,
        [Description("MAQ")] Maquinas,
        [Description("PRE")] Preparacion,
        [Description("TER")] Terceros,
        [Description("DIR")] Directo
    }
}
