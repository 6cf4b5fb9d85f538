using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class AjusteStock : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.AjustarStock;
    }

    public class AjusteStockRenglon : RenglonDeComprobanteDeUbi
    {
        public virtual AjusteStock Cabecera { get; set; }

        public override TiposMovUbi Tipo => TiposMovUbi.AjustarStock;

        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
