/*
 * Models the extension row of an article in table dbo.CZAS31. It uses the same code as the
 * Articulo it extends, so the two share one key value. Most properties pair an Entity Framework
 * Column attribute with a ColumnaDb attribute naming the same column. Each of the five warehouse
 * codes is tied by ForeignKey to its own Deposito navigation property. The two control states are
 * stored as short strings and exposed through unmapped enum properties that convert on every get
 * and set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.CAL;
using CAPATAZ.Modelo.IYD;
using CAPATAZ.Modelo.VYC;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAS31")]
    public class ArticuloEx :
                             EntidadImportable<ArticuloEx>, IEquatable<ArticuloEx>, IEquatable<Articulo>

    {
        /// <summary>
        /// Codigo is both the primary key and, through ForeignKey("Articulo"), the foreign key to
        /// the Articulo navigation property. This makes the relation with Articulo one-to-one, with
        /// at most one extension row per code.
        /// </summary>
        [Key]
        [Column("cod_articu")]
        [ColumnaDb("cod_articu")]
        [Identificador(0)]
        [RotuloId(0)]
        [ForeignKey("Articulo")]
        public string Codigo        { get; set; }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public virtual Articulo Articulo { get; set; }

        /// <summary>
        /// With no Column attribute, Agrupacion and Tipo map to columns named after the properties.
        /// AllowEmptyStrings lets validation accept an empty string while still rejecting null.
        /// </summary>
        [Required(AllowEmptyStrings = true)] [StringLength(6)]
        public string Agrupacion { get; set; }

        [Required(AllowEmptyStrings = true)] [StringLength(3)]
        public string Tipo { get; set; }

        [Browsable(false)]
        [ForeignKey("Proveedor")]
        [ColumnaDb("cod_provee")] [Column("cod_provee")]
        public string CodigoProveedor { get; set; }

        /// <summary>
        /// Required on the navigation makes the Proveedor relationship mandatory, so
        /// CodigoProveedor is treated as a non-optional foreign key.
        /// </summary>
        [Required]
        public virtual Proveedor Proveedor { get; set; }

        [Column("cant_fctrl")]   [ColumnaDb("cant_fctrl")]
        public decimal CantidadFrecuenciaControl { get; set; }

        /// <summary>
        /// Each warehouse code names its own Deposito navigation in ForeignKey, giving five
        /// separate relationships to the same Deposito type. The ColumnaDb values on those
        /// navigations repeat the column names of their codes.
        /// </summary>
        [Required] [Column("dep_calida")] [ColumnaDb("dep_calida")]
        [ForeignKey("DepCalidad")]
        public string CodigoDepCalidad { get; set; }

        [Required] [Column("cod_deposi")] [ColumnaDb("cod_deposi")]
        [ForeignKey("DepDestino")]
        public string CodigoDepDestino { get; set; }

        [Required] [Column("dep_origen")] [ColumnaDb("dep_origen")]
        [ForeignKey("DepOrigen")]
        public string CodigoDepOrigen { get; set; }

        [Required] [Column("dep_oritin")] [ColumnaDb("dep_oritin")]
        [ForeignKey("DepOrigenTIN")]
        public string CodigoDepOrigenTIN { get; set; }

        [Required] [Column("dep_rechaz")] [ColumnaDb("dep_rechaz")]
        [ForeignKey("DepRechazo")]
        public string CodigoDepRechazo { get; set; }

        [ColumnaDb("dep_calida")]
        public virtual Deposito DepCalidad { get; set; }

        [ColumnaDb("cod_deposi")]
        public virtual Deposito DepDestino { get; set; }

        [ColumnaDb("dep_origen")]
        public virtual Deposito DepOrigen { get; set; }

        [ColumnaDb("dep_oritin")]
        public virtual Deposito DepOrigenTIN { get; set; }

        [ColumnaDb("dep_rechaz")]
        public virtual Deposito DepRechazo { get; set; }

        [Column("d_avis_vto")]
        [ColumnaDb("d_avis_vto")]
        public short DiasAvisoVencimiento { get; set; }

        [Column("dias_vto")]
        [ColumnaDb("dias_vto")]
        public short DiasVencimiento      { get; set; }

        [Column("lleva_ubi")]
        [ColumnaDb("lleva_ubi")]
        public bool LlevaUbicaciones      { get; set; }

        [Column("std_pack")]
        [ColumnaDb("std_pack")]
        public decimal StandardPack       { get; set; }

        [Required] [Column("fndespacho")] [MaxLength(4)]
        [ColumnaDb("fndespacho")]
        public string SufFuncionDeDespacho { get; set; }

        [Required] [Column("fvto_part")] [MaxLength(4)]
        [ColumnaDb("fvto_part")]
        public string SufFuncionFechaVtoLote { get; set; }

        [Required] [Column("flib_par_e")] [MaxLength(4)]
        [ColumnaDb("flib_par_e")]
        public string SufFuncionLibLoteParaElab { get; set; }

        [Required] [Column("flib_par_v")] [MaxLength(4)]
        [ColumnaDb("flib_par_v")]
        public string SufFuncionLibLoteParaVtas { get; set; }

        [Required] [Column("fnserie")] [MaxLength(4)]
        [ColumnaDb("fnserie")]
        public string SufFuncionNumSerie { get; set; }

        [Required] [Column("fori_costo")] [MaxLength(4)]
        [ColumnaDb("fori_costo")]
        public string SufFuncionOrigenCosto { get; set; }

        [Required] [Column("fprov_pred")] [MaxLength(4)]
        [ColumnaDb("fprov_pred")]
        public string SufFuncionProveedorPredeterminado { get; set; }

        [Required] [Column("ftpo_repo")] [MaxLength(4)]
        [ColumnaDb("ftpo_repo")]
        public string SufFuncionTiempoDeReposicion { get; set; }

        [Column("tam_lote")]
        [ColumnaDb("tam_lote")]
        public decimal TamanioLote { get; set; }

        [Column("lote_min")]
        [ColumnaDb("lote_min")]
        public decimal TamanioLoteMinimo { get; set; }

        [ColumnaDb("peso")]
        public decimal Peso      { get; set; }

        [ColumnaDb("pe_espec")]
        [Column("pe_espec")]
        public decimal PesoEspecifico    { get; set; }

        /// <summary>
        /// Largo maps to the profund column, and its unit code is stored in CodigoUmeLargo
        /// (unidad_prf).
        /// </summary>
        [ColumnaDb("profund")]
        [Column("profund")]
        public decimal Largo             { get; set; }

        /// <summary>
        /// Like Peso, these properties have no Column attribute, so Entity Framework maps them to
        /// columns named after the properties.
        /// </summary>
        [ColumnaDb("Ancho")]
        public decimal Ancho             { get; set; }
        [ColumnaDb("Altura")]
        public decimal Altura            { get; set; }
        [ColumnaDb("Diametro")]
        public decimal Diametro          { get; set; }
        [ColumnaDb("Superficie")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings = true)]
        public string Superficie { get; set; }

        [ColumnaDb("Volumen")]
        public decimal Volumen           { get; set; }

        /// <summary>
        /// The seven unit-of-measure codes carry an SqlDefault of '' (an SQL empty-string literal)
        /// and accept empty strings in validation.
        /// </summary>
        [SqlDefault("''")] [ColumnaDb("unidad_pes")] [Column("unidad_pes")]
        [Required(AllowEmptyStrings = true)] [MaxLength(10)]
        public string CodigoUmePeso   { get; set; }

        [SqlDefault("''")] [ColumnaDb("unidad_prf")] [Column("unidad_prf")]
        [Required(AllowEmptyStrings = true)] [MaxLength(10)]
        public string CodigoUmeLargo  { get; set; }

        [SqlDefault("''")] [ColumnaDb("unidad_anc")] [Column("unidad_anc")]
        [Required(AllowEmptyStrings = true)] [MaxLength(10)]
        public string CodigoUmeAncho   { get; set; }

        [SqlDefault("''")] [ColumnaDb("unidad_alt")] [Column("unidad_alt")]
        [Required(AllowEmptyStrings = true)] [MaxLength(10)]
        public string CodigoUmeAlto    { get; set; }

        [SqlDefault("''")] [ColumnaDb("unidad_vol")] [Column("unidad_vol")]
        [Required(AllowEmptyStrings = true)] [MaxLength(10)]
        public string CodigoUmeVolumen { get; set; }

        [SqlDefault("''")] [ColumnaDb("ume_dos")] [Column("ume_dos")]
        [Required(AllowEmptyStrings = true)] [MaxLength(10)]
        public string CodigoUmeDos { get; set; }

        [SqlDefault("''")] [ColumnaDb("unidad_pro")] [Column("unidad_pro")]
        [Required(AllowEmptyStrings = true)] [MaxLength(10)]
        public string CodigoUmeProduccion { get; set; }

        /// <summary>
        /// InverseProperty pairs Insumos with the Articulo navigation on Formula, so Entity
        /// Framework does not create a second relationship for it. Insumos and FormulasAlternativas
        /// start as empty HashSets, so items can be added to a new instance without a null check.
        /// </summary>
        [InverseProperty("Articulo")] public virtual ICollection<Formula> Insumos { get; set; } = new HashSet<Formula>();

        public virtual ICollection<FormulaAlternativa> FormulasAlternativas { get; set; } = new HashSet<FormulaAlternativa>();

        public virtual Forma Forma { get; set; }

        /// <summary>
        /// This is the stored form of EstadoParaElaboracion, at most three characters long. It is
        /// hidden from property grids that honour Browsable.
        /// </summary>
        [Column("estad_ela")]
        [MaxLength(3)]
        [Required]
        [Browsable(false)]
        public string DescriptionEstadoParaElaboracion { get; set; }

        /// <summary>
        /// NotMapped keeps this enum out of the database. The getter parses the stored string on
        /// each read and the setter overwrites that string, so the two properties never hold
        /// different values.
        /// </summary>
        [NotMapped]
        public EstadoDeControl EstadoParaElaboracion
        {
            get => DescriptionEstadoParaElaboracion.GetEnumValue<EstadoDeControl>();
            set => DescriptionEstadoParaElaboracion = value.GetDescription<EstadoDeControl>();
        }

        [Column("estad_vta")]
        [MaxLength(3)]
        [Required]
        [Browsable(false)]
        public string DescriptionEstadoParaVenta { get; set; }

        /// <summary>
        /// Same stored-string pattern as EstadoParaElaboracion, backed by
        /// DescriptionEstadoParaVenta.
        /// </summary>
        [NotMapped]
        public EstadoDeControl EstadoParaVenta
        {
            get => DescriptionEstadoParaVenta.GetEnumValue<EstadoDeControl>();
            set => DescriptionEstadoParaVenta = value.GetDescription<EstadoDeControl>();
        }

        public ArticuloEx()
        {
            // This is the same table as the Table attribute, without the dbo schema prefix.
            NomTablaVista = "CZAS31";
        }

        /// <summary>
        /// Both overloads compare only Codigo, applying the lambda to other through CompararCon. As
        /// a result, an extension row equals its own Articulo as well as any ArticuloEx with the
        /// same code.
        /// </summary>
        public bool Equals(ArticuloEx other) => other.CompararCon(o => Codigo == o.Codigo);
        public bool Equals(Articulo other) => other.CompararCon(o => Codigo == o.Codigo);
    }
}
