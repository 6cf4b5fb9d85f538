using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.WF
{
    /// <summary>
    /// Estado de un workflow de las entidades T, con los eventos que se le pueden aplicar.
    /// </summary>
    [ComVisible(false)]
    public class EstadoWf<T> : EntidadPOCO, IHasModifData where T : EntidadPOCO, IWorkFleable<T>
    {
        public int Id { get; set; }
        public short Orden { get; set; }
        public int IdWorkFlow { get; set; }
        public WorkFlowCz WorkFlow { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public virtual TiposDeEstadosDeWf Tipo { get; set; }
        public bool Activo { get; set; }
        public bool Personalizado { get; set; }
        public bool Reservado { get; set; }
        public string NombreUsuarioModif { get; set; }
        public DateTime FechaModif { get; set; }
        /// <summary>
        /// Empty, not null, by default. A cast with depth 0 leaves it empty.
        /// </summary>
        public virtual ICollection<EventoWf<T>> EventosPosibles { get; set; } = new List<EventoWf<T>>();

        /// <summary>
        /// Copia los datos de este estado (no sus eventos) en otro, de las entidades U.
        /// </summary>
        internal EstadoWf<U> CopiaEn<U>(EstadoWf<U> nuevo) where U : EntidadPOCO, IWorkFleable<U>
        {
            // WorkFlow is shared by reference, not cloned. The EventosPosibles of nuevo is left as
            // it was.
            nuevo.Id = Id;
            nuevo.Orden = Orden;
            nuevo.IdWorkFlow = IdWorkFlow;
            nuevo.WorkFlow = WorkFlow;
            nuevo.Codigo = Codigo;
            nuevo.Nombre = Nombre;
            nuevo.Tipo = Tipo;
            nuevo.Activo = Activo;
            nuevo.Personalizado = Personalizado;
            nuevo.Reservado = Reservado;
            nuevo.NombreUsuarioModif = NombreUsuarioModif;
            nuevo.FechaModif = FechaModif;
            return nuevo;
        }

        /// <summary>
        /// El estado guardado como estado de las entidades T, con sus eventos. depth corta la conversión de los
        /// estados resultantes de los eventos, que pueden volver a este mismo estado.
        /// </summary>
        public static EstadoWf<T> CastFrom(EstadoWfEf v, int depth)
        {
            if (v is null)
                return null;
            var estado = v.CopiaEn(new EstadoWf<T>());
            // Events lead back to states, possibly this same one, so the copy is a tree cut off at
            // depth rather than the original graph. With depth 2 the result holds this state, its
            // events, and their resulting states without events. A state reached twice becomes two
            // separate copies. Because v is an EstadoWfEf, v.EventosPosibles is its read-only list
            // of EventoWfEf.
            if (depth > 0)
                estado.EventosPosibles = v.EventosPosibles.Select(e => EventoWf<T>.CastFrom(e, depth - 1)).ToList();
            return estado;
        }

        /// <summary>
        /// Este estado como uno guardado (EstadoWfEf), con sus eventos.
        /// </summary>
        internal static EstadoWf<EntidadWf> CastToEntidadWf(EstadoWf<T> v, int depth)
        {
            if (v is null)
                return null;
            var estado = v.CopiaEn(new EstadoWf<EntidadWf>());
            if (depth > 0)
                estado.EventosPosibles = v.EventosPosibles.Select(e => EventoWf<T>.CastToEntidadWf(e, depth - 1)).ToList();
            // The assembled state becomes an EstadoWfEf, which rebuilds EventosPermitidos from
            // these events.
            return EstadoWfEf.FromEstadoWfEntidadEf(estado);
        }

        /// <summary>
        /// Both casts use the shared MaxDepthCastEventosAndEstados as the depth.
        /// </summary>
        public static explicit operator EstadoWf<T>(EstadoWfEf v) => CastFrom(v, MaxDepthCastEventosAndEstados);

        public static explicit operator EstadoWf<EntidadWf>(EstadoWf<T> v) => CastToEntidadWf(v, MaxDepthCastEventosAndEstados);
    }
}
