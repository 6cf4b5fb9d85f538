/*
 * Picking voucher lines all report Recolectar as their type. The abstract base leaves Sentido to
 * its subclasses. An origin line is a stock exit linked to an order-of-picking line and carries
 * in-memory stock transactions. A destination line is a stock entry linked to a load-guide line
 * and to the picked order lines.
 */
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.STK.Transaccion;
using CAPATAZ.Modelo.UBI.OPic;
using CAPATAZ.Modelo.VYC.Ventas;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.UBI
{
    public abstract class PickingRenglon : RenglonDeComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.Recolectar;
        public abstract override TipoMovStk Sentido { get; }

        /// <summary>
        /// Casts the inherited header, so reading it throws InvalidCastException when the stored
        /// header is not a Picking.
        /// </summary>
        public new virtual Picking Cabecera { get => (Picking)base.Cabecera; set => base.Cabecera = value; }
    }

    public class PickingRenglonOrig : PickingRenglon, IEquatable<PickingRenglonOrig>
    {
        public override TipoMovStk Sentido => TipoMovStk.Salida;

        public virtual RenglonDeOrdenDePicking RenglonDeOPic { get; set; }

        /// <summary>
        /// Lines are equal by header id and line number only, not by article or location.
        /// </summary>
        public bool Equals(PickingRenglonOrig other) => CompararCon(other, o => IdCabecera == o.IdCabecera &&
            Numero == o.Numero);

        /// <summary>
        /// NotMapped and get-only: EF does not persist these transactions, and they live only on
        /// the in-memory instance.
        /// </summary>
        [NotMapped]
        public ICollection<TransaccionDeStk> Transacciones { get; } = new HashSet<TransaccionDeStk>();
    }

    public class PickingRenglonDest : PickingRenglon, IEquatable<PickingRenglonDest>
    {
        public override TipoMovStk Sentido => TipoMovStk.Entrada;


        public virtual RenglonDeGuiaDeCarga RenglonDeGuiaDeCarga { get; set; }

        public bool Equals(PickingRenglonDest other) => CompararCon(other, o => IdCabecera == o.IdCabecera &&
            Numero == o.Numero);
        /// <summary>
        /// Initialized to an empty set, so a new line never has a null collection.
        /// </summary>
        public virtual ICollection<PickingDeRenglonPed> RenglonesDePedPickeado { get; set; } = new HashSet<PickingDeRenglonPed>();

    }
}
