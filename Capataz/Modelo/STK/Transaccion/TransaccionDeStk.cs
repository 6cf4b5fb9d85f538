/*
 * Describes one stock movement: the article, lot, series, warehouse and location it touches, its
 * quantities and price, and whether it enters or leaves stock. It can be compared with another
 * transaction, by Guid and the related entities, or with an unconfirmed movement, by matching
 * codes and numbers. New builds an instance whose related objects are empty rather than null, so
 * these comparisons and ToString have references to read.
 */
using CAPATAZ.Modelo.DAQ;
using CAPATAZ.Modelo.STK.Saldos;
using CAPATAZ.Modelo.UBI;
using System;
using System.Collections.Generic;

namespace CAPATAZ.Modelo.STK.Transaccion
{
    public class TransaccionDeStk : Capturable, 
                                    ICapturableEnDeposito<TransaccionDeStk>,
                                    IEquatable<TransaccionDeStk>,
                                    IEquatable<MovStkNoConfirmado>
    {
        #region Propiedades
        public Articulo Articulo { get; set; }
        public decimal Cantidad { get; set; }
        public decimal Cantidad2 { get; set; }
        public Deposito Deposito { get; set; }
        public Deposito DepositoDesde { get; set; }
        public Deposito DepositoHacia { get; set; }
        public TipoMovStk EntSal { get; set; }
        public Partida Partida { get; set; }
        public decimal Precio { get; set; }
        public Serie Serie { get; set; }
        public TalonarioMovTg Talonario { get; set; }
        public TipoInternoMovStk TipoInterno { get; set; }
        public Ubicacion Ubicacion { get; set; }
        public bool UMedStock { get; set; } = true;

        /// <summary>
        /// Both collections start empty rather than null.
        /// </summary>
        public ICollection<TransaccionDeStk> DetalleEnStock { get; set; } = new HashSet<TransaccionDeStk>();
        public IReadOnlyCollection<PropiedadCz<TransaccionDeStk>> Propiedades { get; set; } = new HashSet<PropiedadCz<TransaccionDeStk>>();
        #endregion Propiedades


        // Implementación de los métodos de la Interface
        #region IEquatable<THis>
        public bool Equals(TransaccionDeStk other) => CompararCon(other, o => Guid == o.Guid
                                                                              && SonIguales(Deposito, o.Deposito)
                                                                              && SonIguales(DepositoDesde, o.DepositoDesde)
                                                                              && SonIguales(DepositoHacia, o.DepositoHacia)
                                                                              && SonIguales(Ubicacion, o.Ubicacion)
                                                                              && SonIguales(Articulo, o.Articulo)
                                                                              && SonIguales(Partida, o.Partida)
                                                                              && SonIguales(Serie, o.Serie));
        #endregion IEquatable<THis>

        #region IEquatable<MovStkNoConfirmado>
        /// <summary>
        /// A missing location counts as number 0 and a missing series or series number as an empty
        /// string. So a transaction without a series equals an unconfirmed movement whose series is
        /// absent or empty. Deposito, Articulo and Partida use only ?., so a null one matches only
        /// a null code or number.
        /// </summary>
        public bool Equals(MovStkNoConfirmado msnc) => CompararCon(msnc, o => Deposito?.Codigo == o.CodigoDeposito
                                                                              && (Ubicacion?.Numero ?? 0) == o.NumeroUbicacion
                                                                              && Articulo?.Codigo == o.CodigoArticulo
                                                                              && Partida?.Numero == o.NumeroPartida
                                                                              && (Serie?.Numero ?? "") == (o.Serie?.Numero ?? ""));
        #endregion IEquatable<MovStkNoConfirmado>



        /// <summary>
        /// Defaults the movement to an outflow (Salida) with an empty user name and fresh related
        /// objects, so callers can set Codigo and Numero fields without creating those objects
        /// first.
        /// </summary>
        public static TransaccionDeStk New()
        {
            return new TransaccionDeStk
                      {
                            EntSal = TipoMovStk.Salida,
                            NombreUsuario = "",
                            Deposito = new Deposito(),
                            Ubicacion = new Ubicacion(),
                            Articulo = new Articulo(),
                            Partida = new Partida(),
                            Serie = new Serie()
                      };
        }

        /// <summary>
        /// Each related object is read through ?., so a null one prints as an empty value instead
        /// of throwing. For example, with only a Deposito coded A and Cantidad 5 set, and the rest
        /// null, it gives "Dep=A  Ubi=  Art=  Par=  Ser=  Cant=5".
        /// </summary>
        public override string ToString() => $"Dep={Deposito?.Codigo}  " +
                                             $"Ubi={Ubicacion?.Numero}  " +
                                             $"Art={Articulo?.Codigo}  " +
                                             $"Par={Partida?.Numero}  " +
                                             $"Ser={Serie?.Numero}  " +
                                             $"Cant={Cantidad}";
    }
}
