/*
 * Dispatch voucher header and its line type, tagged Despachar; each line takes stock out (Salida).
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class Despacho : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.Despachar;
    }

    public class DespachoRenglon : RenglonDeComprobanteDeUbi
    {
        /// <summary>
        /// Throws on read if the base header is not a Despacho.
        /// </summary>
        public new virtual Despacho Cabecera { get => (Despacho)base.Cabecera; set => base.Cabecera = value; }

        public override TiposMovUbi Tipo => TiposMovUbi.Despachar;

        public override TipoMovStk Sentido => TipoMovStk.Salida;
    }
}
