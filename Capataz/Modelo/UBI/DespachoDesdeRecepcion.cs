/*
 * Dispatch-from-receiving voucher and line, tagged DespacharDesdeRecepcion and leaving stock. The
 * line keeps the base-typed Cabecera.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class DespachoDesdeRecepcion : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.DespacharDesdeRecepcion;
    }

    public class DespachoDesdeRecepcionRenglon : RenglonDeComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.DespacharDesdeRecepcion;

        public override TipoMovStk Sentido => TipoMovStk.Salida;
    }
}
