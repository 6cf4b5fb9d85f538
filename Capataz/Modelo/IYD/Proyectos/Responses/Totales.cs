namespace CAPATAZ.Modelo.IYD.Proyectos.Responses
{
    /// <summary>
    /// Los totales de una versión de proyecto.
    /// </summary>
    public class Totales
    {
        /// <summary>
        /// When zero, VersionDeProyecto reports its participation percentages as 0 instead of
        /// dividing.
        /// </summary>
        public decimal CostoTotal { get; set; }
    }
}
