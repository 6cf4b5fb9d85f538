/*
 * Purchasing entities: a parameters record (CZCPA10), plus the purchase order header (CZCPA35) and
 * its lines (CZCPA36). Each constructor sets NomTablaVista, and columns are named through
 * ColumnaDbAttribute alongside EF annotations for keys, foreign keys and lengths. A line points to
 * its header through OrdenDeCompraId and Cabecera, while the header holds its lines in Renglones.
 * Both order types compare by business key instead of Id.
 */
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.VYC.Compras
{
    /// <summary>
    /// Purchasing settings record whose flags map one-to-one onto CZCPA10 columns.
    /// </summary>
    public class ParametrosDeCompraTg : EntidadPOCO

    {
        [CAPATAZ.Attributes.ColumnaDbAttribute("ID_CPA10")]
        public int Id { get; set; }
        [CAPATAZ.Attributes.ColumnaDbAttribute("AUT_SOLIC")]
        public bool AutorizaSolicitudCompra { get; set; }
        /// <summary>
        /// Raw AUTORIZ_OC character, hidden from grids; callers read the boolean
        /// AutorizaOrdenCompra instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [CAPATAZ.Attributes.ColumnaDbAttribute("AUTORIZ_OC")]
        public char CharAutorizaOrdenCompra { get; set; }
        [CAPATAZ.Attributes.ColumnaDbAttribute("COTIZACION")]
        public decimal Cotizacion { get; set; }
        [CAPATAZ.Attributes.ColumnaDbAttribute("USA_OC")]
        public bool UsaOrdenCompra { get; set; }
        [CAPATAZ.Attributes.ColumnaDbAttribute("USA_SECTOR")]
        public bool UsaSector { get; set; }
        [CAPATAZ.Attributes.ColumnaDbAttribute("USA_SOLIC")]
        public bool UsaSolicitudCompra { get; set; }
        [CAPATAZ.Attributes.ColumnaDbAttribute("USA_PRO_AR")]
        public bool ValidaArticuloPorProveedor { get; set; }
        /// <summary>
        /// Derived with no setter: only an uppercase 'S' gives true, so 's', 'N' or a default '\0'
        /// all give false. The ColumnaDb marker is the same one EditaNumero uses.
        /// </summary>
        [CAPATAZ.Attributes.ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public bool AutorizaOrdenCompra => CharAutorizaOrdenCompra == 'S';
        #region Constructores.

        /// <summary>
        /// Gives the base entity the CZCPA10 table name.
        /// </summary>
        public ParametrosDeCompraTg()
        {
            NomTablaVista = "CZCPA10";
        }

        #endregion Constructores.
    }
}

namespace CAPATAZ.Modelo.VYC.Compras
{

    [System.Runtime.InteropServices.ClassInterface(
        System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class OrdenDeCompra : BaseEntityTg,
        System.IEquatable<OrdenDeCompra>
    {

        /// <summary>
        /// Starts empty so lines can be added at once. Because it is not virtual, EF proxies cannot
        /// lazy-load it, so lines arrive only when included or attached.
        /// </summary>
        public System.Collections.Generic.ICollection<RenglonDeOrdenDeCompra>
            Renglones { get; set; } = new System.Collections.Generic
                .HashSet<RenglonDeOrdenDeCompra>();

        public OrdenDeCompra() : base()
        {
            NomTablaVista = "CZCPA35";
        }

        /// <summary>
        /// Database identity column; AutoNumérico marks it for the program's own insert logic too.
        /// </summary>
        [Attributes.ColumnaDbAttribute("id_cpa35")]
        [Attributes.AutoNuméricoAttribute()]
        [System.ComponentModel.DataAnnotations.Schema
            .DatabaseGeneratedAttribute(System.ComponentModel
                .DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        /// <summary>
        /// Identificador/RotuloId 1, together with Numero at 2, form the business key that Equals
        /// uses; it is also the foreign key value for Talonario.
        /// </summary>
        [Attributes.ColumnaDbAttribute("talonario")]
        [Attributes.IdentificadorAttribute(1)]
        [Attributes.RotuloIdAttribute(1)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("Talonario")]
        public int NumeroDeTalonario { get; set; }

        public virtual TalonarioDeCompra
            Talonario { get; set; }

        [Attributes.ColumnaDbAttribute("n_orden_co")]
        [Attributes.IdentificadorAttribute(2)]
        [Attributes.RotuloIdAttribute(2)]
        public string Numero { get; set; }


        /// <summary>
        /// Carries no ColumnaDb itself; the cod_provee column name sits on the Proveedor
        /// navigation, which is Required.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("Proveedor")]
        public string ProveedorCodigo { get; set; }

        [Attributes.ColumnaDbAttribute("cod_provee")]
        [System.ComponentModel.DataAnnotations.Required]
        public virtual Proveedor
            Proveedor { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so a date never assigned holds DateTime.MinValue; the same
        /// applies to the three dates below.
        /// </summary>
        [Attributes.ColumnaDbAttribute("fec_gener")]
        public System.DateTime FechaGeneracion { get; set; }

        [Attributes.ColumnaDbAttribute("fec_autori")]
        public System.DateTime FechaAutorizacion { get; set; }

        [Attributes.ColumnaDbAttribute("fec_emisio")]
        public System.DateTime FechaEmision { get; set; }

        [Attributes.ColumnaDbAttribute("fec_vigenc")]
        public System.DateTime FechaVigencia { get; set; }

        [Attributes.ColumnaDbAttribute("estado")]
        public EstadosDeOrdenesDeCompra Estado { get; set; }

        /// <summary>
        /// From here to Observacion, no field carries a ColumnaDb attribute.
        /// </summary>
        public int CondicionDecompraId { get; set; }
        public bool MonedaCorriente { get; set; }
        public decimal CotizacionMoneda { get; set; }
        public decimal ProcentajeBonif { get; set; }
        public decimal ImporteBonif { get; set; }
        public decimal ImporteII { get; set; }
        public decimal ImporteIVA { get; set; }
        public decimal ImporteExento { get; set; }
        public decimal ImporteGravado { get; set; }
        public decimal SubTotalCte { get; set; }
        public decimal SubTotalExt { get; set; }
        public decimal TotalCte { get; set; }
        public decimal TotalExt { get; set; }
        /// <summary>
        /// Each legend line and Observacion is capped at 30 characters by MaxLength.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        public string Leyenda1 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        public string Leyenda2 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        public string Leyenda3 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        public string Leyenda4 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        public string Leyenda5 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        public string Observacion { get; set; }

        /// <summary>
        /// string == is ordinal and case-sensitive, so under this predicate "0001" and "1" are
        /// different orders on the same talonario.
        /// </summary>
        public bool Equals(OrdenDeCompra other) => CompararCon(other, o =>
            NumeroDeTalonario == o.NumeroDeTalonario && Numero == o.Numero);
    }

    [System.Runtime.InteropServices.ClassInterface(
        System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RenglonDeOrdenDeCompra : BaseEntityTg,
        System.IEquatable<RenglonDeOrdenDeCompra>
    {
        /// <summary>
        /// Gives the base entity the CZCPA36 table name.
        /// </summary>
        public RenglonDeOrdenDeCompra() : base()
        {
            NomTablaVista = "CZCPA36";
        }

        [Attributes.ColumnaDbAttribute("id_cpa36")]
        [Attributes.AutoNuméricoAttribute()]
        [System.ComponentModel.DataAnnotations.Schema
            .DatabaseGeneratedAttribute(System.ComponentModel.DataAnnotations
                .Schema.DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        /// <summary>
        /// Foreign key for Cabecera, hidden from grids; together with Numero it is what Equals
        /// compares.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("Cabecera")]
        public int OrdenDeCompraId { get; set; }

        public virtual OrdenDeCompra
            Cabecera { get; set; }

        /// <summary>
        /// Line number within the order, used as the display label through RotuloId(1).
        /// </summary>
        [Attributes.ColumnaDbAttribute("n_rengl_oc")]
        [Attributes.RotuloIdAttribute(1)]
        public int Numero { get; set; }

        /// <summary>
        /// Same pattern as the header: the code property has no ColumnaDb, and the column name plus
        /// Required sit on the navigation.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("Deposito")]
        public string DepositoCodigo { get; set; }

        [Attributes.ColumnaDbAttribute("cod_deposi")]
        [System.ComponentModel.DataAnnotations.Required]
        public virtual STK.Deposito Deposito { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("Articulo")]
        public string ArticuloCodigo { get; set; }

        [Attributes.ColumnaDbAttribute("cod_articu")]
        [System.ComponentModel.DataAnnotations.Required]
        public virtual STK.Articulo Articulo { get; set; }

        /// <summary>
        /// The ordered, received and pending quantities map to can_pedida, can_recibi and
        /// can_pendie; the quantity fields after these have no ColumnaDb.
        /// </summary>
        [Attributes.ColumnaDbAttribute("can_pedida")]
        public decimal CantidadPedida { get; set; }

        [Attributes.ColumnaDbAttribute("can_recibi")]
        public decimal CantidadRecibida { get; set; }

        [Attributes.ColumnaDbAttribute("can_pendie")]
        public decimal CantPendRecibir { get; set; }

        public decimal CantPendRecibirFacturada { get; set; }
        public decimal CantidadCerrada { get; set; }
        public decimal CantidadDesvio { get; set; }
        public decimal CantidadFacturada { get; set; }
        public decimal CantPendFacturar { get; set; }
        public decimal CantPendFacturarRecibida { get; set; }

        [Attributes.ColumnaDbAttribute("estado")]
        public EstadosDeOrdenesDeCompra
            Estado { get; set; }

        [Attributes.ColumnaDbAttribute("cierre")]
        public bool Cerrado { get; set; }

        /// <summary>
        /// Nullable, so EF treats the purchase unit as optional; UmeStockId below is a plain int,
        /// which by EF convention makes the stock unit required.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UmeCompras")]
        public int? UmeComprasId { get; set; }

        [Attributes.ColumnaDbAttribute("id_medida_compras")]
        public virtual STK.UnidadDeMedida
            UmeCompras { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UmeStock")]
        public int UmeStockId { get; set; }

        [Attributes.ColumnaDbAttribute("id_medida_stock")]
        public virtual STK.UnidadDeMedida
            UmeStock { get; set; }

        /// <summary>
        /// One-character code that TipoUmeSeleccionada converts to and from the enum.
        /// </summary>
        [Attributes.ColumnaDbAttribute("unidad_medida_seleccionada")]
        [System.ComponentModel.DataAnnotations.StringLength(1)]
        public string UmeSeleccionada { get; set; }

        /// <summary>
        /// NotMapped wrapper over UmeSeleccionada: reads go through GetEnumValue and writes store
        /// the enum's GetDescription text.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public TipoUmeSeleccionada TipoUmeSeleccionada
        {
            get => UmeSeleccionada.GetEnumValue<TipoUmeSeleccionada>();
            set => UmeSeleccionada = value.GetDescription();
        }

        public decimal CoeficienteUme { get; set; }
        public decimal Precio { get; set; }
        public decimal PorceDescuento { get; set; }
        public decimal PrecioPantalla { get; set; }
        public decimal ImporteExento { get; set; }
        public decimal ImporteGravado { get; set; }
        public decimal PorceIVA { get; set; }
        public decimal ImporteIVA { get; set; }
        public decimal PorceSubTasaIVA { get; set; }
        public decimal ImporteSubTasaIVA { get; set; }
        public decimal PorceII { get; set; }
        public decimal ImporteII { get; set; }
        public decimal PorceSubTasaII { get; set; }
        public decimal ImporteSubTasaII { get; set; }
        public decimal Total { get; set; }

        /// <summary>
        /// Compares header id and line number, so two lines with the same Numero under one order
        /// match even if their Id differs.
        /// </summary>
        public bool Equals(RenglonDeOrdenDeCompra other) => CompararCon(other,
            o => OrdenDeCompraId == o.OrdenDeCompraId && Numero == o.Numero);
    }
}
