/*
 * Move-to-dispatch voucher, tagged HaciaDespacho, whose lines split into origin (Salida) and
 * destination (Entrada) subclasses.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class HaciaDespacho : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.HaciaDespacho;
    }

    /// <summary>
    /// The abstract base shares the typed header and Tipo, leaving only the direction to each
    /// subclass.
    /// </summary>
    public abstract class HaciaDespachoRenglon : RenglonDeComprobanteDeUbi
    {
        public new virtual HaciaDespacho Cabecera { get => (HaciaDespacho)base.Cabecera; set => base.Cabecera = value; }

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
