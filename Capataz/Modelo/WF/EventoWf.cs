/*
 * Generic workflow event for entities of type T, with its conversion to and from the stored
 * EventoWfEf form. CopiaEn copies the scalar data. CastFrom and CastToEntidadWf add the users and,
 * while depth stays positive, the resulting state. They do this through EstadoWf<T>, which
 * converts that state's events with depth reduced again. The explicit operator starts this
 * recursion at MaxDepthCastEventosAndEstados, so a loop of events and states that returns to the
 * same state stops after a bounded number of steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Modelo.WF
{
    /// <summary>
    /// Evento de un workflow de las entidades T: lleva a su estado resultante y lo pueden aplicar sus usuarios.
    /// </summary>
    [ComVisible(false)]
    public class EventoWf<T> : EntidadPOCO, IHasModifData where T : EntidadPOCO, IWorkFleable<T>
    {
        public int Id { get; set; }
        /// <summary>
        /// Kept separate from Id: CastToEntidadWf links each stored user to the event through this
        /// value, not through Id.
        /// </summary>
        public int Id_eve_wf { get; set; }
        public int IdEventosAplicablesAEstados { get; set; }
        public short Orden { get; set; }
        public int IdWorkFlow { get; set; }
        public WorkFlowCz WorkFlow { get; set; }
        public virtual string Codigo { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public virtual TiposDeEntidad TipoEntidad { get; set; }
        public virtual EntidadCz Entidad { get; set; }
        /// <summary>
        /// Set by the casts only while depth is still positive; at the cut-off it stays null.
        /// </summary>
        public EstadoWf<T> EstadoResultante { get; set; }
        public bool Activo { get; set; }
        public bool Adjuntos { get; set; }
        public Bitmap BMP { get; set; }
        public byte[] PictureBotonTb { get; set; }
        public virtual ModosDeEdicion EdicionUsuario { get; set; }
        public virtual ModosDeEdicion EdicionFecha { get; set; }
        public virtual ModosDeEdicion EdicionNota { get; set; }
        public virtual TipoDeSeparadorBotonToolBar Separador { get; set; }
        public string LetraDeAcceso { get; set; }
        public string TeclaDeAcceso { get; set; }
        public string MensajeAlValidar { get; set; }
        public bool SolicitaConfirmacion { get; set; }
        public bool Personalizado { get; set; }
        public string Condicion { get; set; }
        public string NombreUsuarioModifCondicion { get; set; }
        public DateTime FechaModifCondicion { get; set; }
        public string PostCodigo { get; set; }
        public string NombreUsuarioModifPostCodigo { get; set; }
        public DateTime FechaModifPostCodigo { get; set; }
        public bool LimpiaAsignacion { get; set; }
        public string NombreUsuarioModif { get; set; }
        public DateTime FechaModif { get; set; }
        public TiposDeEventosDeWf Tipo { get; set; }
        /// <summary>
        /// Starts empty; both casts replace it with a new list, so a converted event never shares
        /// this collection with its source.
        /// </summary>
        public ICollection<UsuarioEventoWf<T>> Usuarios { get; set; } = new HashSet<UsuarioEventoWf<T>>();

        /// <summary>
        /// Copia los datos de este evento (no su estado resultante ni sus usuarios) en otro, de las entidades U.
        /// </summary>
        internal EventoWf<U> CopiaEn<U>(EventoWf<U> nuevo) where U : EntidadPOCO, IWorkFleable<U>
        {
            // Reference values such as WorkFlow, Entidad, BMP and PictureBotonTb are assigned, not
            // cloned, so the source and the copy share those objects.
            nuevo.Id = Id;
            nuevo.Id_eve_wf = Id_eve_wf;
            nuevo.IdEventosAplicablesAEstados = IdEventosAplicablesAEstados;
            nuevo.Orden = Orden;
            nuevo.IdWorkFlow = IdWorkFlow;
            nuevo.WorkFlow = WorkFlow;
            nuevo.Codigo = Codigo;
            nuevo.Nombre = Nombre;
            nuevo.Descripcion = Descripcion;
            nuevo.TipoEntidad = TipoEntidad;
            nuevo.Entidad = Entidad;
            nuevo.Activo = Activo;
            nuevo.Adjuntos = Adjuntos;
            nuevo.BMP = BMP;
            nuevo.PictureBotonTb = PictureBotonTb;
            nuevo.EdicionUsuario = EdicionUsuario;
            nuevo.EdicionFecha = EdicionFecha;
            nuevo.EdicionNota = EdicionNota;
            nuevo.Separador = Separador;
            nuevo.LetraDeAcceso = LetraDeAcceso;
            nuevo.TeclaDeAcceso = TeclaDeAcceso;
            nuevo.MensajeAlValidar = MensajeAlValidar;
            nuevo.SolicitaConfirmacion = SolicitaConfirmacion;
            nuevo.Personalizado = Personalizado;
            nuevo.Condicion = Condicion;
            nuevo.NombreUsuarioModifCondicion = NombreUsuarioModifCondicion;
            nuevo.FechaModifCondicion = FechaModifCondicion;
            nuevo.PostCodigo = PostCodigo;
            nuevo.NombreUsuarioModifPostCodigo = NombreUsuarioModifPostCodigo;
            nuevo.FechaModifPostCodigo = FechaModifPostCodigo;
            nuevo.LimpiaAsignacion = LimpiaAsignacion;
            nuevo.NombreUsuarioModif = NombreUsuarioModif;
            nuevo.FechaModif = FechaModif;
            nuevo.Tipo = Tipo;
            return nuevo;
        }

        /// <summary>
        /// El evento guardado como evento de las entidades T, con sus usuarios y, mientras depth lo deje, su estado resultante.
        /// </summary>
        public static EventoWf<T> CastFrom(EventoWfEf v, int depth)
        {
            if (v is null)
                return null;
            var evento = v.CopiaEn(new EventoWf<T>());
            // Worked example starting from a state with depth 2: its events get depth 1, and each
            // event's resulting state gets depth 0. That state keeps an empty event list, and an
            // event reached at depth 0 keeps a null EstadoResultante.
            if (depth > 0)
                evento.EstadoResultante = EstadoWf<T>.CastFrom(v.EstadoResultante, depth - 1);
            // A null user collection becomes an empty list. Each user is rebuilt from its name
            // only and points back to the new event rather than to the stored one.
            evento.Usuarios = (v.Usuarios ?? new List<UsuarioEventoWfEf>())
                .Select(u => new UsuarioEventoWf<T> { Id = u.Id, EventoWf = evento, Usuario = new Usuario(u.NombreUsuario) })
                .ToList();
            return evento;
        }

        /// <summary>
        /// Este evento como uno guardado (EventoWfEf), con sus usuarios y, mientras depth lo deje, su estado resultante.
        /// </summary>
        internal static EventoWf<EntidadWf> CastToEntidadWf(EventoWf<T> v, int depth)
        {
            if (v is null)
                return null;
            var evento = v.CopiaEn(new EventoWf<EntidadWf>());
            // Same depth rule as CastFrom, going the other way through
            // EstadoWf<T>.CastToEntidadWf.
            if (depth > 0)
                evento.EstadoResultante = EstadoWf<T>.CastToEntidadWf(v.EstadoResultante, depth - 1);
            // Each user is created directly as a stored UsuarioEventoWfEf carrying the event's
            // Id_eve_wf and the user's name, then cast to the generic type.
            evento.Usuarios = (v.Usuarios ?? new List<UsuarioEventoWf<T>>())
                .Select(u => (UsuarioEventoWf<EntidadWf>)new UsuarioEventoWfEf { Id = u.Id, IdEventoWf = v.Id_eve_wf, NombreUsuario = u.Usuario.Nombre })
                .ToList();
            // The users built above have no event reference. This loop points each one at the
            // object that is actually returned, so the back-reference and the returned event
            // match.
            var guardado = EventoWfEf.FromEventoWfEntidadEf(evento);
            foreach (var usuario in guardado.Usuarios)
                usuario.EventoWf = guardado;
            return guardado;
        }

        /// <summary>
        /// Uses the full MaxDepthCastEventosAndEstados depth; code inside the assembly that needs a
        /// shallower copy can call CastToEntidadWf with its own depth.
        /// </summary>
        public static explicit operator EventoWf<EntidadWf>(EventoWf<T> v) => CastToEntidadWf(v, MaxDepthCastEventosAndEstados);
    }
}
