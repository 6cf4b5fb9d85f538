using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public abstract class ReubicacionRenglon : RenglonDeComprobanteDeUbi
    {
        public virtual Reubicacion Cabecera { get; set; }

        public override TiposMovUbi Tipo => TiposMovUbi.Reubicar;
        public abstract override TipoMovStk Sentido { get; }
    }

    public class ReubicacionRenglonOrig : ReubicacionRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Salida;

    }
    public class ReubicacionRenglonDest : ReubicacionRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Entrada;

    }
}
