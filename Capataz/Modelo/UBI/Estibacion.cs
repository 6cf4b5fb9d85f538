/*
 * Stowage voucher whose lines come in two kinds sharing Tipo Estibar: origin lines take stock out
 * (Salida) and destination lines bring it in (Entrada).
 */
using CAPATAZ.Modelo.STK;
using System.Collections.Generic;
using CAPATAZ.Modelo.STK.Transaccion;

namespace CAPATAZ.Modelo.UBI
{
    public class Estibacion : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.Estibar;
    }

    public abstract class EstibacionRenglon : RenglonDeComprobanteDeUbi
    {
        public new virtual Estibacion Cabecera { get => (Estibacion)base.Cabecera; set => base.Cabecera = value; }

        public override TiposMovUbi Tipo => TiposMovUbi.Estibar;

        /// <summary>
        /// Re-abstracting Sentido forces every concrete stowage line to pick a direction.
        /// </summary>
        public abstract override TipoMovStk Sentido { get; }
    }

    public class EstibacionRenglonOrig : EstibacionRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Salida;
    }

    public class EstibacionRenglonDest : EstibacionRenglon
    {
        public override TipoMovStk Sentido => TipoMovStk.Entrada;

        /// <summary>
        /// NotMapped and initialised to an empty set with no setter, so these transactions live
        /// only in memory and EF does not persist them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public ICollection<TransaccionDeStk>
            Transacciones { get; } = new HashSet<TransaccionDeStk>();
    }
}
