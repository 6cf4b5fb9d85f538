/*
 * Capture settings bound to an IYD.Sector, exposing the sector-typed capture.
 */
namespace CAPATAZ.Modelo.DAQ
{
    public interface IConfigDeCapturaEnSector : IConfigDeCaptura
    {
        ICapturaEnSector CapturaEnSec { get; }
        IYD.Sector Sector { get; set; }
    }
}
