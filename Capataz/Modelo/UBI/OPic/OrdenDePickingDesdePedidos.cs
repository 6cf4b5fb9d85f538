/*
 * Picking order whose lines come from sales order lines. It adds a required Cliente and its own
 * line collection to OrdenDePicking, is stored in its own table, and exposes the inherited
 * workflow state through the generic workflow interface.
 */
using CAPATAZ.Modelo.Asignacion;
using CAPATAZ.Modelo.VYC;
using CAPATAZ.Modelo.WF;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.UBI.OPic {
    [ClassInterface(ClassInterfaceType.None)]
    [Table("OrdenesDePickingDePedidos")]
    public class OrdenDePickingDesdePedidos : OrdenDePicking, IWorkFleable<OrdenDePickingDesdePedidos>, IAsignable<OrdenDePickingDesdePedidos> {
        [Required]
        public virtual Cliente Cliente { get; set; }
        
        /// <summary>
        /// Casts the inherited Estado to and from the generic workflow state, so IWorkFleable
        /// callers see this concrete order type; the EstadoPrevio line below does the same.
        /// </summary>
        EstadoWf<OrdenDePickingDesdePedidos> IWorkFleable<OrdenDePickingDesdePedidos>.Estado { get => (EstadoWf<OrdenDePickingDesdePedidos>)Estado; set => Estado = (EstadoWfEf)value; }
        EstadoWf<OrdenDePickingDesdePedidos> IWorkFleable<OrdenDePickingDesdePedidos>.EstadoPrevio { get => (EstadoWf<OrdenDePickingDesdePedidos>)EstadoPrevio; set => EstadoPrevio = (EstadoWfEf)value; }

        /// <summary>
        /// Pairs this collection with the line's OrdenDePickingDesdePedidos navigation, so EF
        /// builds one relationship instead of two.
        /// </summary>
        [InverseProperty(nameof(RenglonDeOrdenDePickingDesdePedidos.OrdenDePickingDesdePedidos))]
        public virtual ICollection<RenglonDeOrdenDePickingDesdePedidos> Renglones { get; set; } = new HashSet<RenglonDeOrdenDePickingDesdePedidos>();
    }
}
