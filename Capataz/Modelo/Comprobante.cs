#region NameSpaces...
using System;
using JetBrains.Annotations;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
#endregion

namespace CAPATAZ.Modelo {
    /// <summary>
    /// Los comprobantes son tomados de las Ordenes, en la primera versión este artefacto solo tuvo Ordenes de Fabricación como valor,
    /// <b>Metodos IEquatable</b>
    /// Para los integrantes de tipo clase, estos siempre se comparan por referencia en memoria, pero en el caso que se carguen dos
    /// instancias de la BD de la misma entidad,este no sería efectivo porque estas instancias tendrían valores diferentes en varias de sus
    /// propiedades, por lo tanto hay que realizar una sobre carga de equal para indicar cuales son las propiedades por las que se quiere 
    /// comparar.
    /// </summary>
    public abstract class Comprobante : EntidadPOCO, IEquatable<Comprobante> {
        public string Tipo { get; set; }
        public string Numero { get; set; }
        public string CodigoProveedorCliente { get; set; }
        /// <summary>
        /// Only the internal type and number carry a column mapping, and they alone define
        /// equality.
        /// </summary>
        [ColumnaDb("tcomp_in_s")]
        public string TipoInterno { get; set; }
        [ColumnaDb("ncomp_in_s")]
        public string NumeroInterno { get; set; }
        public Talonario Talonario { get; set; }
        public DateTime Fecha { get; set; }
        public string Hora { get; set; }
        public string Estado { get; set; }
        public string Observacion { get; set; }
        public string Leyenda1 { get; set; }
        public string Leyenda2 { get; set; }
        public string Leyenda3 { get; set; }
        public string Leyenda4 { get; set; }
        public string Leyenda5 { get; set; }
        public string Usuario { get; set; }
        public string Terminal { get; set; }
        public DateTime FechaHoraInsert { get; set; }

        #region Metodos IEquatable...
        /// <summary>
        /// Equality by internal type and number, not Tipo/Numero. Two instances loaded separately
        /// from the database are equal if that pair matches, even when other properties differ.
        /// </summary>
        public bool Equals(Comprobante other) => CompararCon(other, o =>
            (this.TipoInterno == o.TipoInterno ) &&
            (this.NumeroInterno == o.NumeroInterno));
        #endregion Metodos IEquatable...
    
    } //class
} //nameSpace CAPATAZ.Modelo
