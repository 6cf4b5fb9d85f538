using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class Despacho : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.Despachar;
    }

    public class DespachoRenglon : RenglonDeComprobanteDeUbi
    {
        public virtual Despacho Cabecera { get; set; }

        public override TiposMovUbi Tipo => TiposMovUbi.Despachar;

        public override TipoMovStk Sentido => TipoMovStk.Salida;
    }
}
