/*
 * Picking order whose lines come from work orders' planned inputs. It adds a required ArticuloEx
 * and its own line collection to OrdenDePicking, is stored in its own table, and exposes the
 * inherited workflow state through the generic workflow interface.
 */
using CAPATAZ.Modelo.Asignacion;
using CAPATAZ.Modelo.PCP;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.WF;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.UBI.OPic {
    [ClassInterface(ClassInterfaceType.None)]
    [Table("OrdenesDePickingDeOTs")]
    public class OrdenDePickingDesdeOTs : OrdenDePicking, IWorkFleable<OrdenDePickingDesdeOTs>, IAsignable<OrdenDePickingDesdeOTs> {
        [Required]
        public virtual ArticuloEx ArticuloEx { get; set; }

        /// <summary>
        /// Casts the inherited Estado to and from the generic workflow state, so IWorkFleable
        /// callers see this concrete order type; the EstadoPrevio line below does the same.
        /// </summary>
        EstadoWf<OrdenDePickingDesdeOTs> IWorkFleable<OrdenDePickingDesdeOTs>.Estado { get => (EstadoWf<OrdenDePickingDesdeOTs>)Estado; set => Estado = (EstadoWfEf)value; }
        EstadoWf<OrdenDePickingDesdeOTs> IWorkFleable<OrdenDePickingDesdeOTs>.EstadoPrevio { get => (EstadoWf<OrdenDePickingDesdeOTs>)EstadoPrevio; set => EstadoPrevio = (EstadoWfEf)value; }

        /// <summary>
        /// Pairs this collection with the line's OrdenDePickingDesdeOTs navigation, so EF builds
        /// one relationship instead of two.
        /// </summary>
        [InverseProperty(nameof(RenglonDeOrdenDePickingDesdeOTs.OrdenDePickingDesdeOTs))]
        public virtual ICollection<RenglonDeOrdenDePickingDesdeOTs> Renglones { get; set; } = new HashSet<RenglonDeOrdenDePickingDesdeOTs>();
    }
}
