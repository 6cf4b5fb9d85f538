/*
 * Maps a load guide (header and lines) to table dbo.CZAV11 through Entity Framework Column
 * attributes. A few properties also carry ColumnaDb. Through IAsignable it names the tables that
 * hold its assignments and assigned users. Each user-name column reads and writes the Nombre of a
 * Usuario object created with the instance. The origin enum is stored as its description string.
 * Equality uses only the voucher type and number.
 */
namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Attributes;
    using CAPATAZ.Modelo.Base.EntityFramework;
    using CAPATAZ.Modelo.VYC.Ventas;
    using CAPATAZ.Modelo.Asignacion;
    using CAPATAZ.Modelo.Infraestructura;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.InteropServices;
    using System.Data.SqlTypes;

    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAV11")]
    public class GuiaDeCarga : BaseEntityCzOld, IEquatable< GuiaDeCarga >, IAsignable<GuiaDeCarga>
    {

        #region IAsignable<GuiaDeCarga>

        /// <summary>
        /// Fixed name of the table that holds assignments for this entity.
        /// </summary>
        public string GetNomTablaAsignaciones()
        {
            return "CZASIG_OT";
        }

        /// <summary>
        /// Fixed name of the table that holds the users assigned to this entity.
        /// </summary>
        public string GetNomTablaUsuariosAsignados()
        {
            return "CZASIGUSU_OT";
        }
        #endregion


        /// <summary>
        /// Primary key, stored in column id_gc.
        /// </summary>
        [Key]
        [Column("id_gc")]
        public int Id { get; set; }
        [Column("id_tal")]
        [ForeignKey("Talonario")]
        [Browsable(false)]
        public int IdTalonario { get; set; }
        public virtual TalonarioDeGuiaDeCarga Talonario { get; set; }
        /// <summary>
        /// Nullable and without a Column attribute, so a guide can have no linked driver. The
        /// driver's name is also stored separately in NombreChofer.
        /// </summary>
        [Browsable(false)]
        public int? ChoferId { get; set; }
        public virtual Chofer Chofer { get; set; }
        /// <summary>
        /// Required, with a SQL default of an empty string, and initialized to "" on new instances.
        /// </summary>
        [Column("chofer")]
        [MaxLength(50)]
        [Required]
        [SqlDefault("''")]
        public string NombreChofer { get; set; } = ""; 
        /// <summary>
        /// Tipo and Numero form the equality identity and are the two display labels, at positions
        /// 0 and 1.
        /// </summary>
        [Column("t_comp")]
        [StringLength(3)]
        [Required]
        [ColumnaDb( "t_comp" )]
        [RotuloId(0)]
        public string Tipo { get; set; }
        [Column("n_comp")]
        [StringLength(13)]
        [Required]
        [ColumnaDb("n_comp")]
        [RotuloId(1)]
        public string Numero { get; set; }
        [Column("cod_transp")]
        [MaxLength(10)]
        [Required]
        [ForeignKey( "Transporte" )]
        public string CodigoTransporte { get; set; }
        public virtual Transporte Transporte { get; set; }
        [Column("pat_camion")]
        [MaxLength(7)]
        [Required]
        public string PatenteCamion { get; set; } = "";
        [Column("pat_acopla")]
        [MaxLength(7)]
        [Required]
        public string PatenteAcoplado { get; set; } = "";
        [Column("fecha_gen")]
        public DateTime FechaGeneracion { get; set; }
        /// <summary>
        /// Starts as an empty HashSet, so lines can be added right away.
        /// </summary>
        public virtual ICollection< RenglonDeGuiaDeCarga > Renglones { get; set; } = new HashSet<RenglonDeGuiaDeCarga>();
        [Column("leyenda_1")]
        [MaxLength(60)]
        [Required]
        public string Leyenda1 { get; set; } = "";
        [Column("leyenda_2")]
        [MaxLength(60)]
        [Required]
        public string Leyenda2 { get; set; } = "";
        [Column("leyenda_3")]
        [MaxLength(60)]
        [Required]
        public string Leyenda3 { get; set; } = "";
        [Column("leyenda_4")]
        [MaxLength(60)]
        [Required]
        public string Leyenda4 { get; set; } = "";
        /// <summary>
        /// Stored as varchar(MAX), so it has no length limit, unlike the 60-character legend
        /// columns.
        /// </summary>
        [Column("observacio", TypeName = "varchar(MAX)")]
        [Required]
        public string Observacion { get; set; } = "";
        /// <summary>
        /// Raw origin code, limited to 3 characters and hidden from property grids. It is meant to
        /// be handled through Origen.
        /// </summary>
        [Column("tipo")]
        [MaxLength(3)]
        [Required]
        [Browsable(false)]
        public string DescriptionOrigen { get; set; }
        /// <summary>
        /// Not persisted. The getter converts the stored code to the enum with GetEnumValue, and
        /// the setter stores value.GetDescription(), so an enum description must fit the
        /// 3-character column.
        /// </summary>
        [NotMapped]
        public OrigenDeGuiaDeCarga Origen
        {
            get
            {
                return DescriptionOrigen.GetEnumValue<OrigenDeGuiaDeCarga>();
            }
            set
            {
                DescriptionOrigen = value.GetDescription();
            }
        }
        [Column("estado")]
        [StringLength(1)]
        [Required]
        public string Estado { get; set; } = "";
        [Column("fecha_emi")]
        public DateTime FechaEmision { get; set; }
        /// <summary>
        /// Has no backing field of its own: get and set go to UsuarioEmitio.Nombre. If
        /// UsuarioEmitio is replaced by null, both accessors throw. If it is replaced by another
        /// Usuario, the column value becomes that user's name.
        /// </summary>
        [Column("usu_emi")]
        [MaxLength(40)]
        [Required]
        public string NombreUsuarioEmitio
        {
            get
            {
                return UsuarioEmitio.Nombre;
            }
            set
            {
                UsuarioEmitio.Nombre = value;
            }
        }
        /// <summary>
        /// Created with a new Usuario, so NombreUsuarioEmitio can be read or set on a new instance.
        /// </summary>
        public Usuario UsuarioEmitio { get; set; } = new Usuario();
        /// <summary>
        /// The date columns are non-nullable DateTime, so a guide that was never closed or
        /// cancelled holds DateTime.MinValue here.
        /// </summary>
        [Column("fecha_cie")]
        public DateTime FechaCierre { get; set; }
        /// <summary>
        /// Same pass-through as NombreUsuarioEmitio, here to UsuarioCerro.Nombre.
        /// </summary>
        [Column("usu_cie")]
        [MaxLength(40)]
        [Required]
        public string NombreUsuarioCerro
        {
            get
            {
                return UsuarioCerro.Nombre;
            }
            set
            {
                UsuarioCerro.Nombre = value;
            }
        }
        [Column("fecha_anu")]
        public DateTime FechaAnulacion { get; set; }
        /// <summary>
        /// Same pass-through, here to UsuarioAnulo.Nombre.
        /// </summary>
        [Column("usu_anu")]
        [MaxLength(40)]
        [Required]
        public string NombreUsuarioAnulo
        {
            get
            {
                return UsuarioAnulo.Nombre;
            }
            set
            {
                UsuarioAnulo.Nombre = value;
            }
        }
        /// <summary>
        /// Created up front for the same reason as UsuarioEmitio, as is UsuarioAnulo below.
        /// </summary>
        public Usuario UsuarioCerro { get; set; } = new Usuario();
        public Usuario UsuarioAnulo { get; set; } = new Usuario();
        /// <summary>
        /// Same pass-through, here to UsuarioGenero.Nombre, which is created with the instance.
        /// </summary>
        [Column("usu_gen")]
        [MaxLength(40)]
        [Required]
        public string NombreUsuarioGenero
        {
            get
            {
                return UsuarioGenero.Nombre;
            }
            set
            {
                UsuarioGenero.Nombre = value;
            }
        }
        public Usuario UsuarioGenero { get; set; } = new Usuario();
        /// <summary>
        /// Not initialized, so it stays null until it is assigned.
        /// </summary>
        public ICollection<Usuario> UsuariosAsignados { get; set; }

        /// <summary>
        /// Id is ignored. other must not be null, since it is dereferenced directly.
        /// </summary>
        public bool Equals(GuiaDeCarga other)
        {
            return Tipo == other.Tipo && Numero == other.Numero;
        }
    }
}
