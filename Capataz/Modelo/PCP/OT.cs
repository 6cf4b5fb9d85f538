/*
 * Declares the OT order kind, which reports "OT" as its Tipo and owns planned inputs and report
 * rows, each pointing back through its OTId key; both collections start empty so items can be
 * added before loading.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Asignacion;

namespace CAPATAZ.Modelo.PCP
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OT : OrdenBase, IAsignable<OT>
    {
        public override string Tipo => "OT";

        public virtual ICollection<InsumoPlaneadoDeOT> Insumos { get; set; } = new HashSet<InsumoPlaneadoDeOT>();

        public virtual ICollection<NovedadDeOT> Novedades { get; set; } = new HashSet<NovedadDeOT>();
    }
}
