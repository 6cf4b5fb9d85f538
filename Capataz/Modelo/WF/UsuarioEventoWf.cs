/*
 * Links a workflow event to a user for any entity type T that can take part in workflows. The user
 * name is not stored on this object itself: NombreUsuario reads and writes through the Usuario
 * instance, which is created up front. Two explicit casts move data between this generic form and
 * the persisted UsuarioEventoWfEf and between T and EntidadWf. Equals uses the event and the user,
 * never Id.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Modelo.WF
{
    [ComVisible(false)]
    public class UsuarioEventoWf<T> : EntidadPOCO, IEquatable<UsuarioEventoWf<T>> where T : EntidadPOCO, IWorkFleable<T>
    {
        #region Properties

        #region Others

        #endregion Others

        [ColumnaDb("id_usueve")]
        [AutoNumérico]
        [Identificador(0)]
        public int Id { get; set; }

        [ColumnaDb("id_eve")]
        [Identificador(1)]
        public EventoWf<T> EventoWf { get; set; }

        [Column("usuario"), Required, MaxLength(40)]
        [Browsable(false)]
        public string NombreUsuario
        {
            get => Usuario.Nombre;
            set => Usuario.Nombre = value;
        }

        [ColumnaDb("usuario")]
        [Identificador(2)]
        public Usuario Usuario { get; set; } = new Usuario();
        #endregion Properties

        #region Explicit Cast

        /// <summary>
        /// Builds a fresh Usuario from the stored name instead of reusing v.Usuario, and converts
        /// the event through EventoWf&lt;T&gt;.CastFrom with a fixed second argument; a null source
        /// yields null.
        /// </summary>
        public static explicit operator UsuarioEventoWf<T>(UsuarioEventoWfEf v)
        {
            if (v is null) return null;

            return new UsuarioEventoWf<T>
            {
                Id = v.Id,
                EventoWf = EventoWf<T>.CastFrom(v.EventoWf, 4),
                Usuario = new Usuario(v.NombreUsuario)
            };
        }

        /// <summary>
        /// Id and Usuario are copied straight across (the new object gets v.Usuario itself), while
        /// the event goes through EventoWf's own explicit cast to the EntidadWf form.
        /// </summary>
        public static explicit operator UsuarioEventoWf<EntidadWf>(UsuarioEventoWf<T> v)
        {
            if (v is null) return null;

            return new UsuarioEventoWf<EntidadWf>
            {
                Id = v.Id,
                EventoWf = (EventoWf<EntidadWf>)v.EventoWf,
                Usuario = v.Usuario
            };
        }

        #endregion Explicit Cast

        #region IEquatable Members

        public bool Equals(UsuarioEventoWf<T> other)
        {
            // The static Equals call copes with null events on either side, but
            // this.Usuario.Equals requires this object's Usuario to be non-null.
            return CompararCon(other, o => Equals(this.EventoWf, o.EventoWf) &&
                   this.Usuario.Equals(o.Usuario));
        }

        #endregion IEquatable Members
    }
}
