namespace CAPATAZ.Modelo.IYD
{
    /// <summary>
    /// Un sector de la planta.
    /// </summary>
    public class Sector
    {
    }
}
