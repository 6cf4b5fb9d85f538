/*
 * Entity Framework form of the user-event link, stored in dbo.CZWF_EVENTOS_USUARIOS. It
 * specialises UsuarioEventoWf to EntidadWf, adds the id_eve foreign key and a concurrency
 * timestamp, and shows the event as EventoWfEf. Three explicit casts convert user-event links for
 * picking orders and project versions into this form, each copying only the Id, the event id and
 * the user name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.UBI.OPic;
using CAPATAZ.Modelo.IYD.Proyectos;

namespace CAPATAZ.Modelo.WF
{
    [ComVisible(false), Table("dbo.CZWF_EVENTOS_USUARIOS")]
    public class UsuarioEventoWfEf : UsuarioEventoWf<EntidadWf>, IBaseEF
    {
        #region Properties

        #region Others

        #endregion Others

        /// <summary>
        /// Hides the base EventoWf with the Entity Framework type; the getter casts the stored base
        /// value, so it throws if the base holds an event that is not an EventoWfEf.
        /// </summary>
        [ForeignKey(nameof(IdEventoWf)), Required]
        public virtual EventoWfEf EventoWf
        {
            get => (EventoWfEf)base.EventoWf;
            set => base.EventoWf = value;
        }

        [Column("id_eve")]
        public int IdEventoWf { get; set; }

        /// <summary>
        /// Timestamp makes this a row-version column, so Entity Framework uses it as a concurrency
        /// check when updating the row.
        /// </summary>
        [Timestamp,ColumnaDb("_#_@_NoMapeableEnDB_@_#_"), Browsable(false)]
        public byte[] TimeStamp { get; set; }

        #endregion Properties

        #region Explicit Cast

        /// <summary>
        /// Only the event id is carried over, not the event object; a missing event gives
        /// IdEventoWf 0. Setting NombreUsuario writes into the Usuario created by the base
        /// initializer, and v.Usuario must be non-null.
        /// </summary>
        public static explicit operator UsuarioEventoWfEf(UsuarioEventoWf<OrdenDePickingDesdePedidos> v)
        {
            if (v is null) return null;

            return new UsuarioEventoWfEf
            {
                Id = v.Id,
                IdEventoWf = v.EventoWf?.Id_eve_wf ?? 0,
                NombreUsuario = v.Usuario.Nombre
            };
        }

        /// <summary>
        /// Same copy as the operator above, for links of picking orders built from OTs.
        /// </summary>
        public static explicit operator UsuarioEventoWfEf(UsuarioEventoWf<OrdenDePickingDesdeOTs> v)
        {
            if (v is null) return null;

            return new UsuarioEventoWfEf
            {
                Id = v.Id,
                IdEventoWf = v.EventoWf?.Id_eve_wf ?? 0,
                NombreUsuario = v.Usuario.Nombre
            };
        }

        /// <summary>
        /// Same copy again for project versions; all three bodies are identical apart from the
        /// source type.
        /// </summary>
        public static explicit operator UsuarioEventoWfEf(UsuarioEventoWf<VersionDeProyecto> v)
        {
            if (v is null) return null;

            return new UsuarioEventoWfEf
            {
                Id = v.Id,
                IdEventoWf = v.EventoWf?.Id_eve_wf ?? 0,
                NombreUsuario = v.Usuario.Nombre
            };
        }

        #endregion Explicit Cast
    }
}
