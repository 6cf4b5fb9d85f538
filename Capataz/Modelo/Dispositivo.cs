/*
 * Abstract base for devices linked to a PuertoCom setting. Subclasses supply Id and a fixed Tipo.
 * Tipo and then Nombre form the identifier order and the equality key.
 */
using System;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo {
    public abstract class Dispositivo: EntidadPOCO, IEquatable<Dispositivo> {
        public abstract int Id { get; set; }

        /// <summary>
        /// Get-only and abstract, so each subclass fixes its own device type.
        /// </summary>
        [ColumnaDb("tipo_dev")]
        [Identificador(1)]
        [RotuloId(1)]
        public abstract TiposDeDispositivo Tipo { get; }

        [ColumnaDb("nom_device")]
        [Identificador(2)]
        [RotuloId(2)]
        public string Nombre { get; set; }

        [ColumnaDb("id_param")]
        public PuertoCom PuertoCom { get; set; }

        public int CantCharOmitirIzq { get; set;}
        public int CantCharOmitirDer { get; set; }

        public string CaracterComaDecimal { get; set;}

        public byte CodAsciiFinLectura { get; set; }

        /// <summary>
        /// Nombre starts as "" rather than null, so a new device compares with an empty name.
        /// </summary>
        protected Dispositivo() {
             this.Nombre = "";
        }
        #region Metodos virtuales...
        public bool Equals(Dispositivo other) =>
            CompararCon(other, o => this.Tipo == o.Tipo && this.Nombre == o.Nombre);

        #endregion Métodos virtuales...
    } //class
} //nameSpace CAPATAZ.Modelo
