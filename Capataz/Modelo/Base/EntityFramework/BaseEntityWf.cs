using System.Collections.Generic;
using CAPATAZ.Modelo.Infraestructura;
using CAPATAZ.Modelo.WF;

namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Base de las entidades de CAPATAZ que maneja un workflow: su estado y el anterior, y sus usuarios asignados.
    /// </summary>
    public abstract class BaseEntityWf : BaseEntityCz
    {
        public virtual int EstadoId { get; set; }

        public EstadoWfEf Estado { get; set; }

        public EstadoWfEf EstadoPrevio { get; set; }

        /// <summary>
        /// Starts as an empty HashSet so callers can add users without a null check.
        /// </summary>
        public ICollection<Usuario> UsuariosAsignados { get; set; } = new HashSet<Usuario>();

        public virtual string GetNomTablaVista() => NomTablaVista;

        /// <summary>
        /// An empty name is the default here; entities with assignment tables override both
        /// methods.
        /// </summary>
        public virtual string GetNomTablaAsignaciones() => "";

        public virtual string GetNomTablaUsuariosAsignados() => "";
    }
}
