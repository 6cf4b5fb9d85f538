/*
 * A document line holding line number, article and quantity, none mapped to a column. Two lines
 * are equal when their line numbers match, whatever their article or quantity.
 */
using System;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo
{
    public class RenglonComprobante : EntidadPOCO, IEquatable<RenglonComprobante>
    {
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public int NumeroRenglon { get; set; }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public Articulo Articulo { get; set; }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public decimal Cantidad { get; set; }


        #region IEquatable
        public bool Equals(RenglonComprobante other) => other != null && NumeroRenglon == other.NumeroRenglon;
        #endregion IEquatable

    }
}
