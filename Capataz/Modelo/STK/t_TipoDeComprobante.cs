/*
 * Holds an importable stock document type keyed by its t_comp code, with a description, its
 * TalonarioDeStock and a valorizado flag.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TipoDeComprobante : EntidadImportable<TipoDeComprobante>, IEquatable<TipoDeComprobante>
    {
        #region p r o p i e d a d e s

        [ColumnaDb("t_comp"), Identificador(posicionId: 0), RotuloId(posicion: 0)]
        public string Codigo { get; set; }
        [ColumnaDb("descripcio")]
        public string Descripcion { get; set; }
        [ColumnaDb("talonario")]
        public TalonarioDeStock Talonario { get; set; }
        [ColumnaDb("valorizado")]
        public bool Valorizado { get; set; }

        #endregion

        /// <summary>
        /// This does not go through CompararCon: equality is a null check plus an ordinal string
        /// comparison of Codigo, so two types with equal codes are equal.
        /// </summary>
        public bool Equals(TipoDeComprobante other) => other != null && this.Codigo == other.Codigo;
        
    }
}
