/*
 * Holds the stock balance of one lot (partida) of an article in one warehouse, keyed by warehouse
 * code, article code and lot number. It also carries costs in local and foreign currency and a
 * previous balance. Equality compares only those three codes; Id plays no part in it.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.STK.Saldos
{
    public class SaldoDePartida : EntidadPOCO, IEquatable<SaldoDePartida>
    {
        #region Propiedades

        /// <summary>
        /// Carries none of the key attributes the three codes below have and is not used by Equals.
        /// </summary>
        public int Id { get; set; }

        [Key]
        [Required]
        [Column("Deposito_Codigo", Order = 0)]
        [ForeignKey("Deposito")]
        [Browsable(false)]
        public string CodigoDeposito { get; set; }

        public virtual Deposito Deposito { get; set; }

        [Key]
        [Required]
        [Column("Articulo_Codigo", Order = 1)]
        [ForeignKey("Articulo")]
        [Browsable(false)]
        public string CodigoArticulo { get; set; }

        public virtual Articulo Articulo { get; set; }

        /// <summary>
        /// Third column of the composite key (Order = 2), after the warehouse and article codes.
        /// The same lot number under another warehouse or article therefore identifies a different
        /// balance.
        /// </summary>
        [Key]
        [Required]
        [Column("Partida_Numero", Order = 2)]
        [ForeignKey("Partida")]
        [Browsable(false)]
        public string NumeroPartida { get; set; }

        public virtual Partida Partida { get; set; }

        public decimal Saldo { get; set; }

        public decimal CostoMonLocal { get; set; }

        public decimal CostoMonExtranjera { get; set; }

        public decimal SaldoAnterior { get; set; }

        /// <summary>
        /// MaxLength(20) caps this string at 20 characters when validated or mapped.
        /// </summary>
        [MaxLength(20)]
        public string Filler { get; set; }

        #endregion Propiedades

        /// <summary>
        /// Initialized to an empty set, so the collection is not null on a freshly built instance.
        /// </summary>
        public virtual ICollection<Serie> SaldosDeSerie { get; set; } = new HashSet<Serie>();


        // Implementación de los métodos de la Interface
        #region IEquatable<SaldoDePartida>
        public bool Equals(SaldoDePartida other) => CompararCon(other, o => CodigoDeposito == o.CodigoDeposito
                                                                             && CodigoArticulo == o.CodigoArticulo 
                                                                             && NumeroPartida == o.NumeroPartida);
        #endregion IEquatable<SaldoDePartida>
    }
}
