/*
 * Byte-backed optimization term flags, plus scrap modes: none, percentage (P) or fixed (C).
 */
using System;
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD
{
    /// <summary>
    /// Combined members are bitwise unions that match the products in the comments: LargoConAncho 3
    /// = 1 | 2, AnchoConAlto 6 = 2 | 4, and DiametroConAlto 12 = 8 | 4.
    /// </summary>
    [Flags]
    public enum TerminosDeOptimizacion : byte
    {
        Ninguno = 0,
        Largo = 1,                    // x1
        Ancho = 2,                    // x2
        LargoConAncho = 3,            // x1 * x2
        Alto = 4,                     // x3
        AnchoConAlto = 6,             // x2 * x3
        Diametro = 8,                 // x4
        DiametroConAlto = 12          // x4 * x3
    }

    public enum TipoDeScrap : byte
    {
        [Description("")]
        SinScrap = 0,
        [Description("P")]
        Porcentual =1,
        [Description("C")]
        Fijo =2
    }
}
