/*
 * Profitability level with Alta = 0, Baja = 1 and Media = 2, so Alta is the default.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    public enum ModoRentabilidadCotizacion
    {
        [Description("A")] Alta = 0,
        [Description("B")] Baja,
        [Description("M")] Media
    }
}
