/*
 * Holds an importable inventory balance row, keyed by Articulo, Deposito, NumeroPartida and
 * NumeroSerie at Identificador positions 0 to 3. It carries two balances and two costs, each read
 * from the db column named in its ColumnaDb attribute.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class SaldoDeInventario : EntidadImportable<SaldoDeInventario>, IEquatable<SaldoDeInventario>
    {
        #region propiedades

        [Identificador(posicionId: 0)]
        public Articulo Articulo { get; set; }

        [Identificador(posicionId: 1)]
        public Deposito Deposito { get; set; }

        [Identificador(posicionId: 2)]
        [ColumnaDb("n_partida")]
        public string NumeroPartida { get; set; }

        [Identificador(posicionId: 3)]
        [ColumnaDb("n_serie")]
        public string NumeroSerie { get; set; }

        [ColumnaDb("saldo")]
        public decimal Saldo { get; set; }

        [ColumnaDb("saldo2u")]
        public decimal Saldo2u { get; set; }

        [ColumnaDb("costo_lo")]
        public decimal CostoMonLocal { get; set; }

        [ColumnaDb("costo_ex")]
        public decimal CostoMonExtranjera { get; set; }

        #endregion propiedades


        /// <summary>
        /// Equality uses the same four key fields and ignores the balances and costs. It calls
        /// Deposito.Equals and Articulo.Equals on this instance, so both must be set here before
        /// comparing.
        /// </summary>
        public bool Equals(SaldoDeInventario other) =>
            CompararCon(other, o =>
                Deposito.Equals(o.Deposito) && this.Articulo.Equals(o.Articulo)
                && this.NumeroPartida == o.NumeroPartida && this.NumeroSerie == o.NumeroSerie);

    }

}
