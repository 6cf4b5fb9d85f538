namespace CAPATAZ.Modelo.MAN
{
    /// <summary>
    /// Una tarea de mantenimiento.
    /// </summary>
    public class TareaMant
    {
    }
}
