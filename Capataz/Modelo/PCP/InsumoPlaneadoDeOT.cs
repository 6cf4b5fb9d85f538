namespace CAPATAZ.Modelo.PCP
{
    /// <summary>
    /// Un insumo planeado de una OT.
    /// </summary>
    public class InsumoPlaneadoDeOT : InsumoPlaneadoDeOrden
    {
    }
}
