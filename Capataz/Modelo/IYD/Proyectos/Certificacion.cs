namespace CAPATAZ.Modelo.IYD.Proyectos
{
    /// <summary>
    /// Una certificación de una versión de proyecto.
    /// </summary>
    public class Certificacion
    {
    }
}
