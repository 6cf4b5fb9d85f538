/*
 * Models a sales order whose identity is the pair of talonario code and order number. Talonario,
 * Cliente, Deposito, DireccionDeEntrega and Transporte are navigation properties. Renglones holds
 * its RenglonDePedido lines, which point back through their own Pedido property and repeat the
 * same two key values. The constructor sets the inherited NomTablaVista.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using Attribute = System.Attribute;

namespace CAPATAZ.Modelo.VYC.Ventas
{
    [ClassInterface(ClassInterfaceType.None)]
    public class Pedido : BaseEntityTg, System.IEquatable<Pedido>
    {
        #region Propiedades
        /// <summary>
        /// Starts as an empty HashSet so code can add lines to a new order without a null check;
        /// being virtual lets Entity Framework substitute a lazy-loading collection.
        /// </summary>
        public virtual ICollection<RenglonDePedido> Renglones { get; set; } = new HashSet<RenglonDePedido>();
        #endregion

        #region Constructores
        public Pedido() : base()
        {
            NomTablaVista = "CZGVA21";
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Id is auto-numbered but is not part of the Entity Framework key; CodigoTalonario and
        /// Numero are.
        /// </summary>
        [AutoNumérico]
        [ColumnaDb(@"id_gva21")]
        public override int                     Id                   { get; set; }
        [Required]
        [Identificador(1)][RotuloId(1)]
        [ColumnaDb(@"talon_ped")]
        public virtual TalonarioDeVenta         Talonario            { get; set; }
        /// <summary>
        /// Scalar foreign key behind Talonario and first part of the composite key at Column Order
        /// 0, hidden from property grids by Browsable(false).
        /// </summary>
        [Required][Key]
        [Column(Order = 0)]
        [ForeignKey(@"Talonario")]
        [ColumnaDb(@"_#_@_NoMapeableEnDB_@_#_")]
        [Browsable(false)]
        public int                              CodigoTalonario      { get; set; }
        /// <summary>
        /// Second key part, at most 14 characters. Equals compares this and CodigoTalonario, so
        /// changing either changes the order's identity.
        /// </summary>
        [Required][Key]
        [Column(Order = 1)]
        [MaxLength(14)]
        [Identificador(2)][RotuloId(2)]
        [ColumnaDb(@"nro_pedido")]
        public string                           Numero               { get; set; }
        [Required]
        [ColumnaDb(@"cod_client")]
        public virtual Cliente                  Cliente              { get; set; }
        [ColumnaDb(@"fecha_pedi")]
        public DateTime                         Fecha                { get; set; }
        [ColumnaDb(@"fecha_entr")]
        public DateTime                         FechaEntrega         { get; set; }
        [Required]
        [ColumnaDb(@"estado")]
        public EstadosDePedidos                 Estado               { get; set; }
        [ColumnaDb(@"nro_o_comp")]
        public string                           NumeroOrdenDeCompra  { get; set; }
        [ColumnaDb(@"comentario")]
        public string                           Comentario           { get; set; }
        [Required]
        [ColumnaDb(@"cod_sucurs")]
        public virtual Deposito                 Deposito             { get; set; }
        /// <summary>
        /// Nullable, so an order may have no delivery address, unlike Cliente, Deposito and
        /// Transporte, which are Required.
        /// </summary>
        [ForeignKey(@"DireccionDeEntrega")]     
        [ColumnaDb(@"_#_@_NoMapeableEnDB_@_#_")]
        [Browsable(false)]
        public int?                             DireccionDeEntregaId { get; set; }
        [ColumnaDb(@"_#_@_NoMapeableEnDB_@_#_")]
        public virtual DireccionDeEntrega       DireccionDeEntrega   { get; set; }
        [Required]
        [ColumnaDb(@"_#_@_NoMapeableEnDB_@_#_")]
        public virtual Transporte               Transporte           { get; set; }
        [MaxLength(60)]
        public string                           Leyenda1             { get; set; }
        [MaxLength(60)]
        public string                           Leyenda2             { get; set; }
        [MaxLength(60)]
        public string                           Leyenda3             { get; set; }
        [MaxLength(60)]
        public string                           Leyenda4             { get; set; }
        [MaxLength(60)]
        public string                           Leyenda5             { get; set; }
        #endregion

        #region IEquatable
        /// <summary>
        /// For example, orders with CodigoTalonario 5 and Numero "00001" are equal even if their Id
        /// or Cliente differ.
        /// </summary>
        public bool Equals(Pedido other) => CompararCon(other,
                o => CodigoTalonario == o.CodigoTalonario &&
                     Numero == o.Numero
            );
        #endregion
    }
}
