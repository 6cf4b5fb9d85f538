/*
 * Contingency percentages for quantity and for price.
 */
namespace CAPATAZ.Modelo.IYD.Proyectos
{
    public interface IContigenciaQP
    {
        decimal PorcentajeContingenciaCantidad { get; set; }
        decimal PorcentajeContingenciaPrecio { get; set; }
    }
}
