namespace CAPATAZ.Modelo.IYD.Proyectos
{
    /// <summary>
    /// Un proyecto, del que las versiones son sus presupuestos.
    /// </summary>
    public class Proyecto
    {
    }
}
