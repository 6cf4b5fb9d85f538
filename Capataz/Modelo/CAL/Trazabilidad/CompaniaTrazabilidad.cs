/*
 * Maps a traceability company row in dbo.CZWS_COMPANY, keyed by Id but compared by Codigo alone,
 * so two rows with different Id and the same Codigo count as equal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.CAL.Trazabilidad
{
    [Table("dbo.CZWS_COMPANY")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CompaniaTrazabilidad : BaseEntityCz, IEntidadImportable<CompaniaTrazabilidad>, IEquatable<CompaniaTrazabilidad>
    {
        [Key]
        [Column("id_ws_comp")]
        public override int Id { get; set; }

        /// <summary>
        /// Codigo and Nombre default to an empty string in SQL and accept empty values, capped at
        /// 10 and 100 characters.
        /// </summary>
        [SqlDefault("''")]
        [Column("cod_compan")]
        [MaxLength(10)]
        [Required(AllowEmptyStrings=true)]
        public string Codigo { get; set; }

        [SqlDefault("''")]
        [Column("nom_compan")]
        [MaxLength(100)]
        [Required(AllowEmptyStrings=true)]
        public string Nombre { get; set; }

        /// <summary>
        /// NotMapped keeps Tipo out of the table, so it lives only in memory.
        /// </summary>
        [NotMapped]
        public TipoCompania Tipo { get; set; }

        public bool Equals(CompaniaTrazabilidad other) => Codigo == other.Codigo;
    }
}
