/*
 * Base line of a picking order. It holds the quantity to pick and derives the picked and pending
 * quantities from its Recolecciones; subclasses supply Articulo from the document line they were
 * built from.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.UBI.OPic {
    [ClassInterface(ClassInterfaceType.None)]
    [Table("RenglonesDeOrdenesDePicking")]
    public class RenglonDeOrdenDePicking : BaseEntityCz, IEquatable<RenglonDeOrdenDePicking> {
        [Browsable(false)]
        [ForeignKey(nameof(OrdenDePicking))]
        [Column("OrdenDePicking_Id")]
        public int OrdenDePickingId { get; set; }

        [Required]
        [JsonIgnore]
        public virtual OrdenDePicking OrdenDePicking { get; set; }

        [Required]
        [Range(1, int.MaxValue)]
        [RotuloId(2)]
        public int NroRenglon { get; set; }

        /// <summary>
        /// Get-only and virtual; the subclasses override it to read the article from their source
        /// line.
        /// </summary>
        [RotuloId(3)]
        public virtual Articulo Articulo { get; }

        [Required]
        [Range(0.000001, 9999999999.999999)]
        public decimal CantAPickear { get; set; }

        public decimal CantPickeada {
            // Adds the Cantidad of each collection; with none, DefaultIfEmpty yields a single 0,
            // so the result is 0.
            get => Recolecciones.Select(r => r.Cantidad).DefaultIfEmpty().Sum();
        }

        [Range(0, 9999999999.999999)]
        public decimal CantPendiente {
            // Example: 10 to pick with collections of 4 and 3 gives 7 picked and 3 pending.
            get => CantAPickear - CantPickeada;
        }
        /// <summary>
        /// Two lines match when they have the same order id and the same line number.
        /// </summary>
        public bool Equals(RenglonDeOrdenDePicking other) => other.CompararCon((o => OrdenDePickingId == o.OrdenDePickingId && NroRenglon == o.NroRenglon));

        public virtual ICollection<PickingRenglonOrig> Recolecciones { get; set; } = new HashSet<PickingRenglonOrig>();
    }
}
