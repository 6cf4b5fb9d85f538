/*
 * Transaction types coded INF, ANU and CAR; Informacion is explicitly 0.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.Trazabilidad
{
    public enum TipoDeTransaccion
    {
        [Description("INF")] Informacion = 0,
        [Description("ANU")] Anulacion,
        [Description("CAR")] Carga
    }
}
