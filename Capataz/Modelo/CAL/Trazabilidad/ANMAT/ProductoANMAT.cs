/*
 * Maps a traceable product to table CZANMAT_PRODUCTOS by GTIN, with name, local article code and a
 * filler column, an optional link to its regulated category, and IEntidadImportable for imports.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    [Table("dbo.CZANMAT_PRODUCTOS")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProductoANMAT : BaseEntityCz, IEntidadImportable<ProductoANMAT>,IEquatable<ProductoANMAT>
    {
        [Column("id_product")]
        [Key]
        public override int Id { get; set; }

        /// <summary>
        /// Each string starts as empty text, matching its SQL default. Gtin is Required without
        /// AllowEmptyStrings, so that empty value fails DataAnnotations validation until a GTIN is
        /// set, while the three strings below accept empty text.
        /// </summary>
        [SqlDefault("''")]
        [Column("gtin")]
        [MaxLength(18)]
        [Required]
        public string Gtin { get; set; } = "";

        [SqlDefault("''")]
        [Column("nombre")]
        [MaxLength(200)]
        [Required(AllowEmptyStrings =true)]
        public string Nombre { get; set; } = "";

        [SqlDefault("''")]
        [Column("cod_articu")]
        [MaxLength(15)]
        [Required(AllowEmptyStrings = true)]
        public string CodigoArticulo { get; set; } = "";

        [SqlDefault("''")]
        [Column("filler1")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings = true)]
        public string FillerString { get; set; } = "";

        #region FOR EF
        /// <summary>
        /// Nullable, so a product may exist with no regulated category.
        /// </summary>
        [Column("id_prodreg")]
        [ForeignKey(nameof(ProductoRegulado))]
        [Browsable(false)]
        public int? ProductoReguladoId { get; set; }
        public virtual ProductoReguladoANMAT ProductoRegulado { get; set; }
        #endregion
        /// <summary>
        /// Products compare by GTIN only, whatever their Id.
        /// </summary>
        public bool Equals(ProductoANMAT other) => this.Gtin == other.Gtin;
    }
}
