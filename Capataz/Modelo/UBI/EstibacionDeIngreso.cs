/*
 * Inbound stowage voucher and line, tagged EstibarIngreso; lines enter stock, and Cabecera stays
 * base-typed.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class EstibacionDeIngreso : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.EstibarIngreso;
    }

    public class EstibacionDeIngresoRenglon : RenglonDeComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.EstibarIngreso;

        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
