/*
 * Holds the settings of one attribute to be measured: the same flags and bounds as the catalog
 * Atributo, but each mapped to its own column with ColumnaDb and kept apart from the linked
 * catalog entry. MedicionPlaneada lists these as the attributes a planned measurement records.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    [ComVisible(false)]
    public class AtributoParaMedir<T> : EntidadPOCO, IEquatable<Atributo<T>> where T : IConvertible
    {
        /// <summary>
        /// The link to the catalog attribute carries no ColumnaDb mapping, unlike the flag and
        /// bound properties below.
        /// </summary>
        public Atributo<T> Atributo { get; set; }

        [ColumnaDb("comentario")]
        public string Comentario { get; set; }
        [ColumnaDb("contador")]
        public bool Contador { get; set; }
        [ColumnaDb("acumulable")]
        public bool Acumulable { get; set; }
        [ColumnaDb("partestela")]
        public bool ParticipaReglaElaboracion { get; set; }
        [ColumnaDb("partestvta")]
        public bool ParticipaReglaVenta { get; set; }
        [ColumnaDb("partcercal")]
        public bool ParticipaCertificado { get; set; }
        [ColumnaDb("hervalcop")]
        public bool HeredaValor { get; set; }
        [ColumnaDb("val_min")]
        public T ValorMinimo { get; set; }
        [ColumnaDb("val_max")]
        public T ValorMaximo { get; set; }
        [ColumnaDb("lim_inf")]
        public T LimiteInferior { get; set; }
        [ColumnaDb("lim_sup")]
        public T LimiteSuperior { get; set; }
        [ColumnaDb("tol_inf")]
        public T ToleranciaInferior { get; set; }
        [ColumnaDb("tol_sup")]
        public T ToleranciaSuperior { get; set; }
        [ColumnaDb("val_ref")]
        public T ValorReferencia { get; set; }
        [ColumnaDb("val_pred")]
        public T ValorPredeterminado { get; set; }
        /// <summary>
        /// Has no initializer, unlike Atributo.ValoresPosibles, so it stays null until a list is
        /// assigned; it has no ColumnaDb mapping either.
        /// </summary>
        public List<ValorPosibleDeAtributo<T>> ValoresPosibles {get;set;}

        /// <summary>
        /// Compares against a catalog Atributo rather than another AtributoParaMedir: true when the
        /// linked attribute's Codigo equals the given one's, so both this.Atributo and other must
        /// be set.
        /// </summary>
        public bool Equals(Atributo<T> other) => this.Atributo.Codigo == other.Codigo;
    }
}
