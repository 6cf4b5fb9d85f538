/*
 * Base for any workflow-driven entity in its stored, untyped form: an integer Id, a row-version
 * TimeStamp, the current and previous states typed over EntidadWf itself, and the assigned users.
 * EstadoWf<T> and EventoWf<T> convert their typed states and events into this shape.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Modelo.WF
{
    /// <summary>
    /// Entidad cualquiera manejada por un workflow: la forma en que se guardan los estados y eventos de todas.
    /// </summary>
    [ComVisible(false)]
    public abstract class EntidadWf : EntidadPOCO, IWorkFleable<EntidadWf>, IBaseEF
    {
        public virtual int Id { get; set; }

        [Timestamp, ColumnaDb(HasData.NoMapearEnDb), Browsable(false)]
        public byte[] TimeStamp { get; set; }

        public EstadoWf<EntidadWf> Estado { get; set; }

        public EstadoWf<EntidadWf> EstadoPrevio { get; set; }

        /// <summary>
        /// Starts empty, so a new entity has no assigned users instead of a null collection.
        /// </summary>
        public ICollection<Usuario> UsuariosAsignados { get; set; } = new HashSet<Usuario>();

        /// <summary>
        /// The defaults give the view name from NomTablaVista and empty names for the assignment
        /// tables; subclasses with those tables override them.
        /// </summary>
        public virtual string GetNomTablaVista() => NomTablaVista;

        public virtual string GetNomTablaAsignaciones() => "";

        public virtual string GetNomTablaUsuariosAsignados() => "";
    }
}
