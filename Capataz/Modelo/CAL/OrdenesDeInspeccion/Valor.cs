/*
 * Represents one allowed value of an attribute, with its display order, mapped to columns through
 * ColumnaDb.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    [ComVisible(false)]
    public class ValorPosibleDeAtributo<T> : EntidadPOCO, IEquatable<ValorPosibleDeAtributo<T>> where T : IConvertible
    {
        public ValorPosibleDeAtributo()
        {
            // A new instance starts with an empty Atributo, so its Id or Codigo can be set without
            // a null check.
            Atributo = new Atributo<T>();
        }

        [ColumnaDb("id_val_atr")]
        public int Id { get; set; }

        public Atributo<T> Atributo { get; set; }
        [ColumnaDb("ord_valor")]
        public int Orden { get; set; }
        [ColumnaDb("valor")]
        public T Valor { get; set; }

        /// <summary>
        /// Equal by Id alone, so two instances both left at Id 0 compare equal.
        /// </summary>
        public bool Equals(ValorPosibleDeAtributo<T> other) => Id == other.Id;
    }


}
