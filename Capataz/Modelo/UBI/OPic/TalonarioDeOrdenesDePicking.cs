/*
 * Numbering book for picking orders, identified by type plus number. It holds a first-to-last
 * number range and the next number to issue, with the orders that belong to it.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.UBI.OPic {
    [ClassInterface(ClassInterfaceType.None)]
    [Table("TalonariosDeOrdenesDePicking")]
    public class TalonarioDeOrdenesDePicking : BaseEntityCz, IEquatable<TalonarioDeOrdenesDePicking> {
        [Required]
        [RotuloId(1)]
        public TiposDeTalonariosDeOrdenesDePicking Tipo { get; set; }

        [Required]
        [RotuloId(2)]
        public int Numero { get; set; }

        [Required]
        [MaxLength(30)]
        public string Descripcion { get; set; }

        /// <summary>
        /// PrimerNumero, UltimoNumero and ProximoNumero share the bounds 1 to 99999999, which is at
        /// most eight digits.
        /// </summary>
        [Required]
        [Range(1, 99999999)]
        public int PrimerNumero { get; set; }

        [Required]
        [Range(1, 99999999)]
        public int UltimoNumero { get; set; }

        [Required]
        [Range(1, 99999999)]
        public int ProximoNumero { get; set; }

        public bool Equals(TalonarioDeOrdenesDePicking other) {
            // Two books match when Tipo and Numero agree; the description and the counters are
            // ignored.
            return other.CompararCon(o => Tipo == o.Tipo && Numero == o.Numero);
        }

        [JsonIgnore]
        public virtual ICollection<OrdenDePicking> OPics { get; set; } = new HashSet<OrdenDePicking>();
    }
}
