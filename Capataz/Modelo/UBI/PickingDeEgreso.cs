/*
 * Outbound picking voucher and line, tagged RecolectarEgreso; each line takes stock out, and
 * Cabecera stays base-typed.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class PickingDeEgreso : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.RecolectarEgreso;
    }

    public class PickingDeEgresoRenglon : RenglonDeComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.RecolectarEgreso;

        public override TipoMovStk Sentido => TipoMovStk.Salida;
    }
}
