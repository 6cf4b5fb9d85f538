/*
 * Defines the stock adjustment voucher header and its line type, both tagged AjustarStock, with
 * every line counted as a stock entry (Entrada).
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class AjusteStock : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.AjustarStock;
    }

    public class AjusteStockRenglon : RenglonDeComprobanteDeUbi
    {
        /// <summary>
        /// The getter casts the base header, so it throws InvalidCastException if the base holds
        /// another voucher subtype.
        /// </summary>
        public new virtual AjusteStock Cabecera { get => (AjusteStock)base.Cabecera; set => base.Cabecera = value; }

        public override TiposMovUbi Tipo => TiposMovUbi.AjustarStock;

        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
