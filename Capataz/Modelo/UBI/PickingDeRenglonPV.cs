/*
 * Link row in dbo.CZPICKING_PEDIDOS that ties one sales order line to one picking destination line
 * and records two quantities against that pairing. The order line is reached through a three-part
 * composite foreign key and the picking line through id_as92. Both navigations are Required, and
 * equality uses all four key values rather than Id.
 */
using System;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.VYC.Ventas;

namespace CAPATAZ.Modelo.UBI
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface for this type.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(
        System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.ComponentModel.DataAnnotations.Schema.Table("dbo.CZPICKING_PEDIDOS")]
    public class PickingDeRenglonPed : BaseEntityCz,
        System.IEquatable<PickingDeRenglonPed>
    {
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column("id_ped_pic")]
        [Attributes.Identificador(0)]
        [Attributes.RotuloId(0)]
        public override int Id { get; set; }

        /// <summary>
        /// The Column Order values 0, 1 and 2 fix how the three parts of this composite key line up
        /// with RenglonDePedido's key, so changing them breaks the join.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("talon_ped",Order = 0)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RenglonDePedido")]
        [System.ComponentModel.Browsable(false)]
        public int CodigoTalonarioPedido { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("nro_pedido",Order = 1)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RenglonDePedido")]
        [System.ComponentModel.Browsable(false)]
        public string NumeroPedido { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("n_reng_ped",Order = 2)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RenglonDePedido")]
        [System.ComponentModel.Browsable(false)]
        public int NumeroRenglonPedido { get; set; }
        
        [System.ComponentModel.DataAnnotations.Required]
        public virtual RenglonDePedido RenglonDePedido { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("id_as92")]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RenglonDePicking")]
        [System.ComponentModel.Browsable(false)]
        public int IdRenglonDePicking { get; set; }

        /// <summary>
        /// Required on the navigation makes EF treat the id_as92 link as mandatory.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public virtual PickingRenglonDest RenglonDePicking { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("cant")]
        public decimal Cantidad { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("cant2")]
        public decimal Cantidad2 { get; set; }

        /// <summary>
        /// Matches on talonario, order number, order line and picking line, so the same order line
        /// picked into two picking lines gives two distinct rows.
        /// </summary>
        public bool Equals(PickingDeRenglonPed other) => CompararCon(other,
            o => CodigoTalonarioPedido == o.CodigoTalonarioPedido && NumeroPedido == o.NumeroPedido &&
                 NumeroRenglonPedido == o.NumeroRenglonPedido && IdRenglonDePicking == o.IdRenglonDePicking);
    }
}
