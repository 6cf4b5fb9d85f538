/*
 * Holds a stock balance in table CZAS93 for one combination of deposit, location, article, batch
 * and serial, with two quantities. Equality uses those five key fields rather than Id. Add
 * accumulates the balance of another row with the same key. The explicit conversion turns an
 * unconfirmed stock movement into a balance: it first sets the navigations, then copies their keys
 * into the foreign-key fields so equality works on the new object.
 */
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.STK;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.UBI
{
    [Table("dbo.CZAS93")]
    public class SaldoUbi : EntidadPOCO, IEquatable<SaldoUbi>
    {
        [Key, Column("id_as93")]
        public int Id { get; set; }

        [Column("cod_deposi")]                                               //CI
        [ForeignKey("Deposito"), Browsable(false)]
        public string CodigoDeposito { get; set; }

        [Required]
        public virtual Deposito Deposito { get; set; }

        [Column("id_as23")]                                                //CF
        [ForeignKey("Ubicacion"), Browsable(false)]
        public int IdUbicacion { get; set; }

        [Required]
        public virtual Ubicacion Ubicacion { get; set; }

        [Column("cod_articu")]                                                //CF
        [ForeignKey("Articulo"), Browsable(false)]
        public string CodigoArticulo { get; set; }

        [Required]
        public virtual Articulo Articulo { get; set; }


        [Column("n_partida"), Browsable(false)]                     //CF
        [ForeignKey("Partida")]
        public string NumeroPartida { get; set; } = "";

        [Required(AllowEmptyStrings = true)]
        public virtual Partida Partida { get; set; }            //CF

        [Column("n_serie"),MaxLength(30), Required]
        public string NumeroSerie { get; set; }

        [Column("saldo")]
        public decimal Saldo { get; set; }

        [Column("saldo_2u")]
        public decimal Saldo2 { get; set; }

        /// <summary>
        /// Compares the stored key fields, not the navigations. A balance built only from
        /// navigations compares wrongly until its key fields are filled, which the conversion below
        /// does.
        /// </summary>
        public bool Equals(SaldoUbi other)
        {
            return CompararCon(other, o =>  CodigoDeposito == o.CodigoDeposito &&
                                            IdUbicacion == o.IdUbicacion &&
                                            CodigoArticulo == o.CodigoArticulo &&
                                            NumeroPartida == o.NumeroPartida &&
                                            NumeroSerie == o.NumeroSerie);
        }

        /// <summary>
        /// Each navigation is read null-safely. The batch is shown from Partida?.Numero, not from
        /// NumeroPartida.
        /// </summary>
        public override string ToString()
        {
            return $"Dep={Deposito?.Codigo} " +
                   $"Ubi={Ubicacion?.Numero} " +
                   $"Art={Articulo?.Codigo} " +
                   $"Part={Partida?.Numero} " +
                   $"Ser={NumeroSerie} " +
                   $"Sal={Saldo} " +
                   $"Sal2={Saldo2} " +
                   $"Id={Id}";
        }

        /// <summary>
        /// Returns without change when otro is null. For the same key it adds both balances: Saldo
        /// 10 plus -4 gives 6. For a different key it throws ArgumentOutOfRangeException.
        /// </summary>
        public void Add(SaldoUbi otro)
        {
            if (otro == null) return;
            if (otro.Equals(this))
            {
                Saldo += otro.Saldo;
                Saldo2 += otro.Saldo2;
            }
            else throw new ArgumentOutOfRangeException(nameof(otro), $"No se pueden sumar dos SaldoUbi Diferentes!");
        }

        /// <summary>
        /// Requires a non-null movement with DepositoEx and ArticuloEx set, because those are
        /// dereferenced without a null check. A missing serial becomes "".
        /// </summary>
        public static explicit operator SaldoUbi(MovStkNoConfirmado movStkNoConfirmado)
        {
            var r = new SaldoUbi
            {
                Deposito = movStkNoConfirmado.DepositoEx.Deposito,
                Ubicacion = movStkNoConfirmado?.Ubicacion,
                Articulo = movStkNoConfirmado.ArticuloEx.Articulo,
                Partida = movStkNoConfirmado?.PartidaEx?.Partida,                           
                NumeroSerie = movStkNoConfirmado.Serie?.Numero ?? "",
                Saldo = movStkNoConfirmado.Cantidad,
                Saldo2 = movStkNoConfirmado.Cantidad2
            };
            // Key fields are derived only after the navigations are set. A missing location gives
            // IdUbicacion 0, and a missing batch gives NumeroPartida "".
            r.CodigoDeposito = r.Deposito?.Codigo;
            r.IdUbicacion = r.Ubicacion?.Id ?? 0;
            r.CodigoArticulo = r.Articulo?.Codigo;
            r.NumeroPartida = r.Partida?.Numero ?? "";
            return r;
        }
    }
}
