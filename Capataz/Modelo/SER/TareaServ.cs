namespace CAPATAZ.Modelo.SER
{
    /// <summary>
    /// Una tarea de servicio.
    /// </summary>
    public class TareaServ
    {
    }
}
