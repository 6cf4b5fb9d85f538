/*
 * A receiving line reports Recibir as its type and is a stock entry.
 */
using CAPATAZ.Modelo.STK;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.UBI
{
    public class RecepcionRenglon : RenglonDeComprobanteDeUbi
    {
        /// <summary>
        /// Casts the inherited header, so reading it throws if the stored header is not a
        /// Recepcion.
        /// </summary>
        public new virtual Recepcion Cabecera { get => (Recepcion)base.Cabecera; set => base.Cabecera = value; }

        public override TiposMovUbi Tipo => TiposMovUbi.Recibir;
        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
