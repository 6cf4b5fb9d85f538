/*
 * Carries one imported sales credit-note line, with Fecha, CodigoCliente, IdDireccionEntrega,
 * CodigoArticulo, NumeroPartida, Cantidad and Precio, typed as an EntidadImportable of itself.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.VYC
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TuplaInRengNotaCredVentas : EntidadImportable<TuplaInRengNotaCredVentas>, System.IEquatable<TuplaInRengNotaCredVentas>
    {
        /// <summary>
        /// Constant tag for this tuple type, readable without an instance.
        /// </summary>
        public const string CodTipoTupla = "RENG_NC_VTA";

        public DateTime Fecha           { get; set; }
        public string   CodigoCliente   { get; set; }
        public int      IdDireccionEntrega { get; set; }
        public string   CodigoArticulo  { get; set; }
        public string   NumeroPartida   { get; set; }
        public decimal  Cantidad        { get; set; }
        public decimal  Precio          { get; set; }
        /// <summary>
        /// Only date, client and delivery address count, so two lines that share those but differ
        /// in CodigoArticulo or Cantidad are equal.
        /// </summary>
        public bool Equals(TuplaInRengNotaCredVentas other) => Fecha == other.Fecha && CodigoCliente == other.CodigoCliente && IdDireccionEntrega == other.IdDireccionEntrega;
    }
}
