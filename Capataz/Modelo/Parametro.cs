/*
 * Entity Framework entity for one row of dbo.CZPARAMETROS: a setting identified by Seccion and
 * Entrada, with its value kept as text plus optional minimum, maximum and list of allowed values.
 * The value's type is stored as a short text code in DescriptionTipoValorParam and exposed as the
 * TipoValorParam enum through the unmapped Tipo property, which converts in both directions on
 * each access.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo {
    [Table("dbo.CZPARAMETROS")]
    public class Parametro : BaseEF, IHasModifData {

        [Key]
        [Column("id_param")]
        public override int Id { get; set; }

        [Column("Seccion")]
        [MaxLength(200)]
        [Required(AllowEmptyStrings = false)]
        public string Seccion { get; set; }

        [Column("Entrada")]
        [MaxLength(200)]
        [Required(AllowEmptyStrings = false)]
        public string Entrada { get; set; }

        /// <summary>
        /// Not mapped: reading converts the stored code with GetEnumValue, and writing replaces
        /// that code with the enum's description, so Tipo and DescriptionTipoValorParam cannot
        /// drift apart.
        /// </summary>
        [NotMapped]
        public TipoValorParam Tipo {
            get {
                return DescriptionTipoValorParam.GetEnumValue<TipoValorParam>();
            }
            set {
                DescriptionTipoValorParam = value.GetDescription();
            }
        }

        /// <summary>
        /// Defaults to an empty string, which Required(AllowEmptyStrings = true) accepts;
        /// Comentario, ValorMin, ValorMax and CsvValores follow the same pairing.
        /// </summary>
        [Column("Valor")]
        [MaxLength(255)]
        [Required(AllowEmptyStrings = true)]
        public string StringValue { get; set; } = "";

        [Column("Comentario", TypeName = "VARCHAR(MAX)")]
        [Required(AllowEmptyStrings = true)]
        public string Comentario { get; set; } = "";

        /// <summary>
        /// Limited to 10 characters, so any description that GetDescription yields for a
        /// TipoValorParam value must fit that length.
        /// </summary>
        [Column("TipoValor")]
        [StringLength(10)]
        [Required(AllowEmptyStrings = true)]
        [Browsable(false)]
        public string DescriptionTipoValorParam { get; set; } = "";
        
        [Column("autor_um")]
        [MaxLength(40)]
        [Required(AllowEmptyStrings = false)]
        public string NombreUsuarioModif { get; set; }

        [Column("fecha_um")]
        public System.DateTime FechaModif { get; set; }
        
        [Column("cod_enti")]
        [MaxLength(5)]
        public string CodigoEntidad { get; set; }

        [Column("ValorMin")]
        [MaxLength(30)]
        [Required(AllowEmptyStrings = true)]
        public string ValorMin { get; set; } = "";

        [Column("ValorMax")]
        [MaxLength(30)]
        [Required(AllowEmptyStrings = true)]
        public string ValorMax { get; set; } = "";

        [Column("LisValPosi")]
        [MaxLength(250)]
        [Required(AllowEmptyStrings = true)]
        public string CsvValores { get; set; } = "";
    }
}
