/*
 * Maps a traceability event code to table CZANMAT_EVENTOS on top of EventoDeTrazabilidad, with its
 * description and the regulated product category it belongs to.
 */
using CAPATAZ.Modelo.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ComponentModel = System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    [Table("dbo.CZANMAT_EVENTOS")]
    public class EventoANMAT:EventoDeTrazabilidad
    {
        [Key]
        [Column("id_evento")]
        [Required]
        public int Id { get; set; }

        [Column("detalle")]
        [MaxLength(200)]
        public string Descripcion { get; set; }

        #region FOR EF
        /// <summary>
        /// The category link is non-nullable and Required, so each event needs a matching row in
        /// CZANMAT_PRODUCTOS_REGULADOS.
        /// </summary>
        [Column("id_prodreg")]
        [ForeignKey(nameof(ProductoRegulado))]
        [ComponentModel.Browsable(false)]
        public int IdProductoRegulado { get; set; }
        [Required]
        public virtual ProductoReguladoANMAT ProductoRegulado { get; set; }
        #endregion
    }
}
