/*
 * Relocation lines share a header typed as Reubicacion and report Reubicar as their type. The
 * origin subclass is a stock exit, and the destination subclass is a stock entry.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public abstract class ReubicacionRenglon : RenglonDeComprobanteDeUbi
    {
        /// <summary>
        /// Casts the inherited header, so reading it throws if the stored header is not a
        /// Reubicacion.
        /// </summary>
        public new virtual Reubicacion Cabecera { get => (Reubicacion)base.Cabecera; set => base.Cabecera = value; }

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
