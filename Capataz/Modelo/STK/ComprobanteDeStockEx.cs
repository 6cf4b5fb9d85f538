/*
 * Holds extra fields for a stock voucher in table dbo.CZCAB_MOV_STK. It is linked to
 * ComprobanteDeStock through the internal type and number that form that class's composite key.
 * Its own key is Id alone, and equality uses the same type-and-number comparison as
 * ComprobanteDeStock.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZCAB_MOV_STK")]
    public class ComprobanteDeStockEx :
                         BaseEntityCz, IEquatable<ComprobanteDeStockEx>
    {
        [Key]
        [Column(Order = 0)]  [Identificador(0)]
        public override int Id { get; set; }

        /// <summary>
        /// Both this property and NumeroInterno name the ComprobanteDeStock navigation in
        /// ForeignKey, forming a composite foreign key. Its parts pair by Column Order (1 and 2
        /// here) with the principal key's Order 0 and 1.
        /// </summary>
        [Column("tcomp_in_s", Order = 1)]
        [ForeignKey("ComprobanteDeStock")]
        public string DescriptionTipoInterno { get; set; }
        /// <summary>
        /// With only a getter, TipoInterno is computed from DescriptionTipoInterno on each read and
        /// cannot be set directly.
        /// </summary>
        public TipoInternoMovStk TipoInterno => DescriptionTipoInterno.GetEnumValue<TipoInternoMovStk>();

        public virtual ComprobanteDeStock ComprobanteDeStock { get; set; }

        [Column("ncomp_in_s", Order = 2)]
        [ForeignKey("ComprobanteDeStock")]
        public string NumeroInterno { get; set; }

        [Column("segundos")]
        public decimal          TiempoTotal                 { get; set; }

        [Column("t_ot")]
        [MaxLength(3)]
        [Required(AllowEmptyStrings = true)]
        public string TipoOrden { get; set; }

        [Column("n_ot")]
        [MaxLength(13)]
        [Required(AllowEmptyStrings = true)]
        public string NumeroOrden { get; set; }

        [Column("anulado_cz")]
        public bool AnuladoCz { get; set; }

        [Column("id_sesion")]
        public int? IdSesion  { get; set; }

        [Column("supra_id")]
        public int? SupraId { get; set; }

        [Column("segprepscr")]
        public decimal? TiempoScript { get; set; }

        [Column("fyh_fin")]
        public DateTime? FechaHoraFin { get; set; }

        [Column("fyh_anu")]
        public DateTime? FechaHoraAnu { get;  set;  }

        [Column("usu_anu")]
        [MaxLength(40)]
        public string NombreUsuarioAnu { get;  set;  }

        [Column("terminal_anu")]
        [MaxLength(255)]
        public string TerminalAnu { get;  set;  }

        public bool Equals(ComprobanteDeStockEx other)
        {
            return other.CompararCon(o => TipoInterno   == o.TipoInterno &&
                                          NumeroInterno == o.NumeroInterno);
        }
    }
}
