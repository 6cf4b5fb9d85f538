/*
 * Byte-backed certification mode with explicit values 1–3 and one-letter codes; Desconocido = 0
 * has an empty code.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    public enum ModoCertificacionItems : byte
    {
        [Description("")] Desconocido = 0,
        [Description("C")] PorCantidad = 1,
        [Description("K")] PorKilogramo = 2,
        [Description("P")] PorPorcentaje = 3,
    }
}
