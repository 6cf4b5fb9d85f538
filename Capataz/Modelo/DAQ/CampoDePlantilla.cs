namespace CAPATAZ.Modelo.DAQ
{
    /// <summary>
    /// Un campo de una plantilla de lectura.
    /// </summary>
    public class CampoDePlantilla
    {
    }
}
