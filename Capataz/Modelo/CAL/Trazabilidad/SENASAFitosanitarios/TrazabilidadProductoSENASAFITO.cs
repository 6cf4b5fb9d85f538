/*
 * Short-backed traceability level: Indeterminado = 0, Partida = 1, PartidaSerie = 2.
 */
namespace CAPATAZ.Modelo.CAL.Trazabilidad.SENASAFitosanitarios
{
    public enum TrazabilidadProductoSENASAFITO : short
    {
        Indeterminado = 0,
        Partida,
        PartidaSerie
    }
}
