/*
 * Cost contract combining amount, profit and discount, and contingency percentages with a Moneda
 * and an optional exchange rate. Importe, ImporteNeto, Utilidad and Descuento are read-only, while
 * their percentages can be set.
 */
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    [ComVisible(false)] 
    public interface ICosto : IImporte, IUtilidadDescuento, IContigenciaQP
    {
        Moneda Moneda { get; set; }
        decimal? CotizacionMoneda { get; set; }
    }

    public interface IImporte
    {
        decimal Importe { get; }
        decimal ImporteNeto { get; }
    }

    public interface IUtilidadDescuento
    {
        decimal PorcentajeUtilidad { get; set; }
        decimal Utilidad { get; }
        decimal PorcentajeDescuento { get; set; }
        decimal Descuento { get; }
    }
}
