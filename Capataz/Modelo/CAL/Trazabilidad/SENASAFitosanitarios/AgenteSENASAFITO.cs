using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.SENASAFitosanitarios
{
    /// <summary>
    /// Maestro SENASA - CAPATAZ de Agentes
    /// 
    /// Este maestro nos permite enlazar las referencias SENASA
    /// con los maestros CAPATAZ, dejando planteada una estructura
    /// de nombres escalable a múltiples otros organismos.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZSENASAF_AGENTES")]
    public class AgenteSENASAFITO : BaseEntityCzOld, IEntidadImportable<AgenteSENASAFITO>, IEquatable<AgenteSENASAFITO>
    {
        /// <summary>
        /// Id is filled by the database as an identity, but the entity key is Gln.
        /// </summary>
        [Column("id_agente")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        /// <summary>
        /// Campo principal a coincidir mediante
        /// transferencia de maestros a maestros.
        /// </summary>
        [Key]
        [SqlDefault("''")]
        [Column("gln")]
        [MaxLength(20)]
        [Required]
        public string Gln { get; set; }

        /// <summary>
        /// Coincidente con la columna de las tablas de
        /// proveedores (Campo 4 de [GENPRO])
        /// </summary>
        [SqlDefault("''")]
        [Column("cod_provee")]
        [MaxLength(6)]
        [Required(AllowEmptyStrings=true)]
        public string CodigoProveedor { get; set; }

        /// <summary>
        /// Código de la tabla de Clientes (Campo 4 de [GENCLI])
        /// </summary>
        [SqlDefault("''")]
        [Column("cod_client")]
        [MaxLength(6)]
        [Required(AllowEmptyStrings=true)]
        public string CodigoCliente { get; set; }

        /// <summary>
        /// Starts as an empty string, so a new agent never has a null Cuit. The other strings start
        /// null.
        /// </summary>
        [SqlDefault("''")]
        [Column("cuit")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings=true)]
        public string Cuit { get; set; }= "";

        [SqlDefault("''")]
        [Column("observacio")]
        [MaxLength(4000)]
        [Required(AllowEmptyStrings=true)]
        public string Observacion { get; set; }

        /// <summary>
        /// Secuencial de Locación para la Dirección de Entrega
        /// </summary>
        [SqlDefault(0)]
        [Column("id_dir_ent")]
        public int IdDireccionDeEntrega { get; set; }

        [Column("id_dir_ori")]
        public int IdDireccionDeOrigen { get; set; }

        [Column("fyh_ins")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public System.DateTime Insertado { get; set; }

        [SqlDefault("''")]
        [Column("usu_ins")]
        [Required]
        [MaxLength(40)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public string UsuarioInserto { get; set; }

        /// <summary>
        /// As a Timestamp, Entity Framework uses this as a concurrency token, so saving a row
        /// changed elsewhere since it was read fails.
        /// </summary>
        [Timestamp]
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public byte[] TimeStamp { get; set; }

        /// <summary>
        /// Keys follow property names through nameof, except the literal "GLN", which does not
        /// follow a rename of Gln.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper() => new Dictionary<string, string>
        {
            { "GLN", "cufe" },
            { nameof(Cuit), "cuit" },
            { nameof(CodigoCliente), "cod_client" },
            { nameof(CodigoProveedor), "cod_provee" },
            { nameof(Observacion), "observacion" }
        };

        /// <summary>
        /// Agents are matched only by Gln, which is also the key. A null other throws.
        /// </summary>
        public bool Equals(AgenteSENASAFITO other) => (Gln == other.Gln);
    }
}
