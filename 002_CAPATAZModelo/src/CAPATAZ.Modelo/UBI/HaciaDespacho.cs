using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class HaciaDespacho : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.HaciaDespacho;
    }

    public abstract class HaciaDespachoRenglon : RenglonDeComprobanteDeUbi
    {
        public virtual HaciaDespacho Cabecera { get; set; }

        public override TiposMovUbi Tipo => TiposMovUbi.HaciaDespacho;

        public abstract override TipoMovStk Sentido { get; }
    }

    public class HaciaDespachoRenglonOrig : HaciaDespachoRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Salida;
    }

    public class HaciaDespachoRenglonDest : HaciaDespachoRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
