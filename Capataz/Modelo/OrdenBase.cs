using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Asignacion;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.Infraestructura;
using CAPATAZ.Modelo.PCP;
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo {

	/// <summary>
	/// Base for every order type. Identity is Comp plus Numero, not Id, and each subclass supplies
	/// Tipo.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[Table("dbo.CZAP10")]
	public abstract class OrdenBase : EntidadImportable<OrdenBase>, IEquatable<OrdenBase>, IAsignable<OrdenBase>, IBaseEF
	{
		public abstract string Tipo { get; }

        public OrdenBase() : base()
        {
            // Must match the Table attribute, so the ColumnaDb mapping and Entity Framework read
            // the same table.
            NomTablaVista = "CZAP10";
        }

        [ColumnaDb("id_ap10")]
        [AutoNumérico]
        [Identificador(0)]
		[Column("id_ap10")]
        public int Id { get; set; }

        /// <summary>
        /// Nro. del talonario al que pertenece el comprobante
        /// </summary>
        [ColumnaDb("nro_tal")]
        [Column("nro_tal")]
		[ForeignKey("Talonario")]
        [Browsable(false)]
        public short TalonarioNumero { get; set; }
		/// <summary>
		/// Linked through TalonarioNumero, the talonario number stored in nro_tal, rather than an
		/// id column.
		/// </summary>
		public virtual TalonarioDeOrdenes Talonario { get; set; }

		/// <summary>
		/// Tipo del comprobante
		/// </summary>
		[ColumnaDb("t_ot")]
		[RotuloId(0)]
		[Column("t_comp")]
        [StringLength(3)]
        [Required]
        public string Comp { get; set; }

		/// <summary>
		/// Numero del comprobante
		/// </summary>
		[ColumnaDb("n_ot")]
		[RotuloId(1)]
		[Column("n_of")]
		[StringLength(13)]
        [Required]
        public string Numero { get; set; }

		/// <summary>
		/// Código del articulo a fabricar
		/// </summary>
		[ColumnaDb("cod_articu")]
		[Column("cod_articu")]
        [ForeignKey("ArticuloEx")]
        public string CodArticu { get; set; }
        /// <summary>
        /// Required on the navigation makes Entity Framework treat CodArticu as a mandatory foreign
        /// key.
        /// </summary>
        [Required]
        public virtual ArticuloEx ArticuloEx { get; set; }

		/// <summary>
		/// Código del deposito
		/// </summary>
		[ColumnaDb("cod_deposi")]
		[Column("cod_deposi")]
        [ForeignKey("DepositoEx")]
        [Browsable(false)]
        public string CodDeposi { get; set; }
        [Required]
        public virtual DepositoEx DepositoEx { get; set; }

		/// <summary>
		/// Cantidad solicitada a fabricar
		/// </summary>
		[ColumnaDb("cant")]
		[Column("cant")]
        public decimal Cantidad { get; set; }
		
		/// <summary>
		/// Only Entity Framework maps this column, because it has no ColumnaDb attribute.
		/// </summary>
		[Column("cant_t")]
		public decimal CantidadTerminada { get; set; }

		/// <summary>
		/// The ColumnaDb mapping uses this property, while Entity Framework stores CodEstado.
		/// Setting Estado writes the enum description into CodEstado.
		/// </summary>
		[ColumnaDb("estado")]
        [NotMapped]
        public EstadosOT Estado { get => CodEstado.GetEnumValue<EstadosOT>(); set => CodEstado = value.GetDescription(); }
        /// <summary>
        /// Limited to one character, so every EstadosOT description must fit in one character.
        /// </summary>
        [StringLength(1)]
        [Column("estado")]
        [ColumnaDb("NoMapearEnDb")]
        [Browsable(false)]
        [Required]
        public string CodEstado { get; set; }

        public bool Habilitada { get; set; }

		[ColumnaDb("externa")]
		public bool Externa { get; set; }

		/// <summary>
		/// Fecha de la generacion de la orden
		/// </summary>
		[ColumnaDb("fecha_gen")]
		[Column("fecha_gen")]
        public DateTime FechaGeneracion { get; set; }

		/// <summary>
		/// Fecha Inicio programado para la fabricacion
		/// </summary>
		[ColumnaDb("fecha_prg")]
		[Column("fecha_prg")]
        public DateTime FechaIniProgramada { get; set; }

		/// <summary>
		/// Fecha de lanzamiento
		/// </summary>
		[ColumnaDb("fecha_lan")]
		[Column("fecha_lan")]
        public DateTime FechaLanzamiento { get; set; }

        /// <summary>
        /// Fecha Fin programada para la fabricacion
        /// </summary>
        [ColumnaDb("fecha_entr")]
        [NotMapped]
        public DateTime FechaFinProgramada { get; set; }

        /// <summary>
        /// Fecha de entrega al deposito
        /// </summary>
        [ColumnaDb("fecha_entr")]
        [Column("fecha_entr")]
        public DateTime FechaEntrega { get; set; }

		/// <summary>
		/// Fecha de cierre de produccion
		/// </summary>
		[ColumnaDb("fecha_cie")]
		[Column("fecha_cie")]
        public DateTime FechaCierre { get; set; }

		[ColumnaDb("id_proye")]
		[Column("id_proye")]
		public int VersionProyectoId { get; set; }

        /// <summary>
        /// BaseDatos Timestamp Riguroso;
        /// </summary>
        [Timestamp]
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public byte[] TimeStamp { get; set; }

        public virtual ICollection<Usuario> UsuariosAsignados { get; set; }

        /// <summary>
        /// The ColumnaDb mapping reads Comp and Numero from t_ot and n_ot, and Entity Framework
        /// reads them from t_comp and n_of.
        /// </summary>
        public bool Equals(OrdenBase other) => CompararCon(other, o => Comp == o.Comp && Numero == o.Numero);
        public string GetNomTablaAsignaciones() => "CZASIG_OT";
        /// <summary>
        /// Must stay consistent with the table that backs UsuariosAsignados.
        /// </summary>
        public string GetNomTablaUsuariosAsignados() => "CZASIGUSU_OT";
    }
}
