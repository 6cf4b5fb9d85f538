namespace CAPATAZ.Modelo.DAQ
{
    /// <summary>
    /// Adapta una captura a la entidad que la recibe.
    /// </summary>
    public class AdaptadorDeEntidad
    {
    }
}
