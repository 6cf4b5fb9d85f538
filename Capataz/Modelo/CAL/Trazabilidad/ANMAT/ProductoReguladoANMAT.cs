/*
 * Maps a regulated product category to table CZANMAT_PRODUCTOS_REGULADOS, keeping its code as the
 * enum TipoProducto.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    [Table("dbo.CZANMAT_PRODUCTOS_REGULADOS")]
    public class ProductoReguladoANMAT: EntidadPOCO,IEquatable<ProductoReguladoANMAT>
    {
        [Key]
        [Column("id_prodreg")]
        public int Id { get; set; }
        [Column("codprodreg")]
        [MaxLength(3)]
        public string Codigo
        {
            // Codigo has no storage of its own: reads turn TipoProducto into its description text
            // and writes parse the text back into the enum, so the column value passes through
            // TipoProducto.
            get => TipoProducto.GetDescription();
            set => TipoProducto = value.GetEnumValue<TipoProductoRegulado>();
        }
        [Column("nomprodreg")]
        [MaxLength(200)]
        public string Nombre { get; set; }
        [Column("observacio")]
        public string Observacion { get; set; }

        [NotMapped]
        public TipoProductoRegulado TipoProducto { get; set; }

        public bool Equals(ProductoReguladoANMAT other) => this.Id == other.Id;
    }
}
