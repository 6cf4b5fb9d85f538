/*
 * Models one line of a Pedido in cz.RenglonesDePedidos: the article, the ordered and pending
 * quantities, price, discount and two units of measure. Its composite key repeats the order's two
 * key values and adds the line number. Equality uses the same three values. Like Pedido, the
 * constructor sets the inherited NomTablaVista to its own value.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.UBI;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.VYC.Ventas
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table("cz.RenglonesDePedidos")]
    public class RenglonDePedido : BaseEntityTg, System.IEquatable<RenglonDePedido>
    {
        #region Propiedades
        /// <summary>
        /// Starts as an empty set, so pickings can be added to a new line without a null check.
        /// </summary>
        public virtual ICollection<PickingDeRenglonPed> Pickings { get; set; } = new HashSet<PickingDeRenglonPed>();
        #endregion

        #region Constructores
        public RenglonDePedido() : base()
        {
            NomTablaVista = "CZGVA03";
        }
        #endregion

        #region Propiedades
        [AutoNumérico]
        [ColumnaDb("id_gva03")]
        public override int                 Id                  { get; set; }
        /// <summary>
        /// JsonIgnore cuts the cycle from Pedido.Renglones to the line and back to Pedido, which
        /// Newtonsoft.Json would otherwise follow when serializing an order.
        /// </summary>
        [ColumnaDb("id_gva21")]
        [RotuloId(1)]
        [JsonIgnore]
        public virtual Pedido                    Pedido              { get; set; }
        /// <summary>
        /// CodigoTalonario and NumeroPedido both name Pedido as their ForeignKey. Together they
        /// form a two-part key matching Pedido's CodigoTalonario and Numero at Column orders 0 and
        /// 1.
        /// </summary>
        [Required][Key]
        [Column(Order = 0)]
        [ForeignKey("Pedido")]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [Browsable(false)]
        public int                              CodigoTalonario     { get; set; }
        [Required][Key]
        [Column(Order = 1)]
        [ForeignKey("Pedido")]
        [ColumnaDb("nro_pedido")]
        [Browsable(false)]
        public string                           NumeroPedido        { get; set; }
        [Required]
        [Key]
        [Column(Order = 2)]
        [ColumnaDb(@"n_renglon")]
        [RotuloId(2)]
        public int                              Numero              { get; set; }
        [Required]
        [ColumnaDb("cod_articu")]
        public virtual Articulo                 Articulo            { get; set; }
        [Required]
        [ColumnaDb("cant_pedid")]
        public decimal                          CantidadPedida      { get; set; }
        [Required]
        [ColumnaDb("cant_a_des")]
        public decimal                          CantParaDescargar   { get; set; }
        [Required]
        [ColumnaDb("cant_a_fac")]
        public decimal                          CantParaFacturar    { get; set; }
        [Required]
        [ColumnaDb("cant_pen_d")]
        public decimal                          CantPendDescargar   { get; set; }
        [Required]
        [ColumnaDb("cant_pen_f")]
        public decimal                          CantPendFacturar    { get; set; }
        public decimal                          Precio              { get; set; }
        public decimal                          Descuento           { get; set; }
        [ColumnaDb(@"id_medida_stock")]
        public virtual UnidadDeMedida           UmeStock            { get; set; }
        [ColumnaDb(@"id_medida_ventas")]
        public virtual UnidadDeMedida           UmeVentas           { get; set; }
        public decimal                          CoeficienteUme      { get; set; }
        [ColumnaDb("unidad_medida_seleccionada")][StringLength(1)]
        public string                           UmeSeleccionada     { get; set; }
        /// <summary>
        /// NotMapped, so only UmeSeleccionada is persisted. Reading converts that one-character
        /// string to the enum through GetEnumValue, and writing stores the enum's GetDescription
        /// text back.
        /// </summary>
        [NotMapped]
        public TipoUmeSeleccionada              TipoUmeSeleccionada { 
            get => UmeSeleccionada.GetEnumValue<TipoUmeSeleccionada>();
            set => UmeSeleccionada = value.GetDescription(); 
        }
        #endregion

        #region IEquatable
        /// <summary>
        /// Delegates to CompararCon with all three key parts, so Id plays no part in equality.
        /// </summary>
        public bool Equals(RenglonDePedido other) => CompararCon(other,
                o => CodigoTalonario == o.CodigoTalonario &&
                     NumeroPedido    == o.NumeroPedido    &&
                     Numero          == o.Numero
            );
        #endregion
    }
}
