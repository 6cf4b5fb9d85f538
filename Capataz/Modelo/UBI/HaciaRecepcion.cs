/*
 * Move-to-receiving voucher, tagged HaciaRecepcion, with origin lines leaving stock and
 * destination lines entering it.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class HaciaRecepcion : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.HaciaRecepcion;
    }

    /// <summary>
    /// Abstract Sentido makes each concrete line state its own direction, while the header cast and
    /// Tipo stay shared.
    /// </summary>
    public abstract class HaciaRecepcionRenglon : RenglonDeComprobanteDeUbi
    {
        public abstract override TipoMovStk Sentido { get; }

        public new virtual HaciaRecepcion Cabecera { get => (HaciaRecepcion)base.Cabecera; set => base.Cabecera = value; }

        public override TiposMovUbi Tipo => TiposMovUbi.HaciaRecepcion;
    }

    public class HaciaRecepcionRenglonOrig : HaciaRecepcionRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Salida;
    }

    public class HaciaRecepcionRenglonDest : HaciaRecepcionRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
