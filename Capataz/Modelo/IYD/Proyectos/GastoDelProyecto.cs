namespace CAPATAZ.Modelo.IYD.Proyectos
{
    /// <summary>
    /// Un gasto de una versión de proyecto.
    /// </summary>
    public class GastoDelProyecto
    {
    }
}
