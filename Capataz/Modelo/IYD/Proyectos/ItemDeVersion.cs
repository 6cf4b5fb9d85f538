namespace CAPATAZ.Modelo.IYD.Proyectos
{
    /// <summary>
    /// Un ítem de una versión de proyecto.
    /// </summary>
    public class ItemDeVersion
    {
        /// <summary>
        /// Only PorCantidad on every item lets VersionDeProyecto.PuedeCertificarPedSinRem be true.
        /// </summary>
        public ModoCertificacionItems ModoCertificacion { get; set; }
    }
}
