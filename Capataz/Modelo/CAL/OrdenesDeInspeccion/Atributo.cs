/*
 * Defines the catalog form of an inspection attribute: its identity, type and enabled flag, flags
 * for which rules and certificates it takes part in, and a set of bounds typed by T. Other
 * inspection classes hold references to it and compare attributes by Codigo.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    [ComVisible(false)]
    public class Atributo<T> : EntidadPOCO, IEquatable<Atributo<T>> where T : IConvertible
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public TiposDeAtributo Tipo { get; set; }
        public bool Habilitado { get; set; }
        public string UnidadMedida { get; set; }
        public string Comentario { get; set; }

        public bool Contador { get; set; }
        public bool Acumulable { get; set; }
        public bool ParticipaReglaElaboracion { get; set; }
        public bool ParticipaReglaVenta { get; set; }
        public bool ParticipaCertificado { get; set; }
        public bool HeredaValor { get; set; }
        /// <summary>
        /// All eight bounds share the type T, constrained only to IConvertible, so the same shape
        /// serves numeric and text attributes; this class keeps no ordering between them.
        /// </summary>
        public T ValorMinimo { get; set; }
        public T ValorMaximo { get; set; }
        public T LimiteInferior { get; set; }
        public T LimiteSuperior { get; set; }
        public T ToleranciaInferior { get; set; }
        public T ToleranciaSuperior { get; set; }
        public T ValorReferencia { get; set; }
        public T ValorPredeterminado { get; set; }
        /// <summary>
        /// Starts as an empty HashSet, so possible values can be added to a new attribute without a
        /// null check.
        /// </summary>
        public ICollection<ValorPosibleDeAtributo<T>> ValoresPosibles {get;set;} = new HashSet<ValorPosibleDeAtributo<T>>();


        /// <summary>
        /// Two attributes are equal when their Codigo strings match, whatever their Id or bounds;
        /// Codigo is read straight from other, so other must not be null.
        /// </summary>
        public bool Equals(Atributo<T> other) => this.Codigo == other.Codigo;

    }
}
