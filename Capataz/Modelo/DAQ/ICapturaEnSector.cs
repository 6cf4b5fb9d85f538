namespace CAPATAZ.Modelo.DAQ
{
    /// <summary>
    /// Captura que se hace en un sector.
    /// </summary>
    public interface ICapturaEnSector
    {
    }
}
