/*
 * Currency model whose table, CZMONEDA, is set in the constructor. Id is the identity, Codigo and
 * Descripcion label the currency, and equality is decided by Codigo alone.
 */
#region NameSpaces...
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using JetBrains.Annotations;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Attributes;
#endregion

namespace CAPATAZ.Modelo {
    public class Moneda : EntidadPOCO, IEquatable<Moneda> {

        [ColumnaDb("id_moneda")]
        [AutoNumérico]
        [Identificador]
        public int Id {get;set;}

        [ColumnaDb("cod_moneda")]
        [RotuloId(0)]
        [Required]
        [MaxLength(10)]
        public string Codigo {get;set; }

        [ColumnaDb("desc_moneda")]
        [RotuloId(1)]
        [MaxLength(40)]
        public string Descripcion {get;set; }

        /// <summary>
        /// Hidden from browsable views. It is the stored text behind TipoMoneda and should be
        /// changed through that property.
        /// </summary>
        [ColumnaDb("tipo_moneda")]
        [Browsable(false)]
        [Required]
        [MaxLength(20)]
        public string DescripcionTipoMoneda { get; set; }

        /// <summary>
        /// Not stored itself. Reading parses DescripcionTipoMoneda into the enum, and setting
        /// writes the enum's description back into that text, so the two always stay in step.
        /// </summary>
        public TipoMoneda TipoMoneda {
            get => this.DescripcionTipoMoneda.GetEnumValue<TipoMoneda>();
            set => this.DescripcionTipoMoneda =
                value.GetDescription();
        }

        [ColumnaDb("simbolo_moneda")]
        [Required]
        [StringLength(3)]
        public string Simbolo { get; set; }

        #region Metodos IEquatable...
        public bool Equals(Moneda other) =>
            CompararCon(other, o => this.Codigo == o.Codigo);
        #endregion Metodos IEquatable...

        #region Ctor...
        public Moneda() {
            this.NomTablaVista = "CZMONEDA";
        }
        #endregion
    } //class
} //nameSpace CAPATAZ.Modelo
