/*
 * A receiving-in-dispatch line reports RecibirEnDespacho as its type and always counts as a stock
 * entry.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class RecepcionEnDespachoRenglon : RenglonDeComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.RecibirEnDespacho;

        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
