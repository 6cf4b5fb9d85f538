/*
 * Abstract base for the measured result of one attribute: up to two readings of type T plus a
 * note, each mapped to a column through ColumnaDb.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Runtime.InteropServices;
using ComponentModel = System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    [ComVisible(false)]
    public abstract class AtributoMedido<T> : EntidadPOCO, IEquatable<AtributoMedido<T>> where T : IConvertible
    {

        public Atributo<T> Atributo { get; set; }
        public string Nombre { get; set; }

        [ColumnaDb("valor1")]
        public T Valor1 { get; set; }

        [ColumnaDb("valor2")]
        public T Valor2 { get; set; }

        [ColumnaDb("nota")]
        public string Nota { get; set; }

        /// <summary>
        /// Equality compares the codes of the linked attributes; the null-conditional reads make a
        /// missing Atributo count as a null code, so two measurements with no Atributo compare
        /// equal.
        /// </summary>
        public bool Equals(AtributoMedido<T> other) => CompararCon(other, o => this.Atributo?.Codigo == o.Atributo?.Codigo);
    }
}
