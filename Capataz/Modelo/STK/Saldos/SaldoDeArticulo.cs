/*
 * Holds the stock balance of one article in one warehouse, keyed by the pair of warehouse code and
 * article code. It also carries the quantity committed to orders, the quantity pending receipt,
 * and a previous balance with its date. Equality uses only those two codes, so two instances for
 * the same warehouse and article compare equal whatever their quantities.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK.Saldos
{
    [ClassInterface(ClassInterfaceType.None)]
    public class SaldoDeArticulo : BaseEntityTg, IEquatable<SaldoDeArticulo>
    {
        /// <summary>
        /// First column of the composite key (Order = 0). The ForeignKey attribute ties this code
        /// to the Deposito navigation property below, and Browsable(false) hides it from property
        /// grids.
        /// </summary>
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

        public decimal Saldo { get; set; }

        public decimal CantComprometidaEnPEDs { get; set; }

        public decimal CantPendDeRecibirEnOCs { get; set; }

        public decimal SaldoAnterior { get; set; }

        public DateTime FechaSaldoAnt { get; set; }

        /// <summary>
        /// Starts as an empty set, so a new instance can take series without a null check.
        /// </summary>
        public virtual ICollection<Serie> SaldosDeSerie { get; set; } = new HashSet<Serie>();


        // Implementación de los métodos de la Interface
        #region IEquatable<SaldoDeArticulo>
        public bool Equals(SaldoDeArticulo other) => CompararCon(other, o => CodigoDeposito == o.CodigoDeposito
                                                                             && CodigoArticulo == o.CodigoArticulo );
        #endregion IEquatable<SaldoDeArticulo>
    }
}
