/*
 * Maps a movement already reported to ANMAT onto table CZANMAT_MOVIMIENTOS: global and local
 * transaction ids, session, event date and time, transaction type and state, the source receipt
 * numbers, and three agents linked by GLN. String lengths are bounded through MaxLength.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ComponentModel = System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    [Table("dbo.CZANMAT_MOVIMIENTOS")]
    public class ComprobanteInformadoANMAT:EntidadPOCO,IEquatable<ComprobanteInformadoANMAT>
    {
        [Key]
        [Column("id_mov")]
        public int Id { get; set; }
        [Column("id_tra_glo")]
        public long IdTransaccionGlobal { get; set; }
        [Column("id_transac")]
        public long IdTransaccion { get; set; }
        [Column("id_sesion")]
        public int IdSesion { get; set; }
        [Column("fecha_even")]
        public DateTime FechaEvento { get; set; }

        /// <summary>
        /// Date and time are stored apart; the time fits in five characters, enough for a value
        /// such as 14:30.
        /// </summary>
        [Column("hora_even")]
        [MaxLength(5)]
        public string HoraEvento { get; set; }

        [Column("tipo_trans")]
        [MaxLength(5)]
        public string TipoTransaccion { get; set; }
        [Column("est_trans")]
        [MaxLength(5)]
        public string EstadoTransaccion { get; set; }
        #region FOR EF
        /// <summary>
        /// Each of these three GLN strings is the foreign key for one AgenteANMAT navigation below;
        /// they hold GLNs because AgenteANMAT uses GLN as its key, and one agent may fill more than
        /// one role.
        /// </summary>
        [Column("gln_aginf")]
        [ForeignKey(nameof(AgenteInformador))]
        [ComponentModel.Browsable(false)]
        public string GlnAgenteInformador { get; set; }
        [Column("gln_agori")]
        [ForeignKey(nameof(AgenteOrigen))]
        [ComponentModel.Browsable(false)]
        public string GlnAgenteOrigen { get; set; }
        [Column("gln_agdes")]
        [ForeignKey(nameof(AgenteDestino))]
        [ComponentModel.Browsable(false)]
        public string GlnAgenteDestino { get; set; }
        /// <summary>
        /// Marked Required, so EF treats all three agent relations as mandatory.
        /// </summary>
        [Required]
        public virtual AgenteANMAT AgenteInformador { get; set; }
        [Required]
        public virtual AgenteANMAT AgenteOrigen { get; set; }
        [Required]
        public virtual AgenteANMAT AgenteDestino { get; set; }
        #endregion
        [Column("t_comp")]
        [MaxLength(3)]
        public string TipoComprobante { get; set; }

        [Column("n_comp")]
        [MaxLength(14)]
        public string NumeroComprobante { get; set; }

        [Column("tipo_in_cz")]
        [MaxLength(2)]
        public string TipoInternoCAPATAZ { get; set; }

        [Column("n_remito")]
        [MaxLength(20)]
        public string NumeroRemito { get; set; }

        [Column("n_factura")]
        [MaxLength(20)]
        public string NumeroFactura { get; set; }

        [Column("observacio")]
        [MaxLength(1000)]
        public string Observacion { get; set; }

        /// <summary>
        /// Equality is by the row Id, not by the transaction ids, passed as a predicate to
        /// CompararCon.
        /// </summary>
        public bool Equals(ComprobanteInformadoANMAT other) => CompararCon(other, o => this.Id == o.Id);

    }
}
