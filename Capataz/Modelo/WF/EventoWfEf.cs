/*
 * Maps a workflow event bound to EntidadWf onto the dbo.CZWF_EVENTOS table for Entity Framework.
 * The editing modes and the toolbar separator are stored as one-character strings (the
 * Description* properties), and the overridden getters parse those strings back into enums on
 * every read, so the strings are the stored state. Entidad and TipoEntidad are not stored; they
 * are reached through the linked WorkFlow. Three explicit operators and FromEventoWfEntidadEf copy
 * an in-memory EventoWf of another entity type, field by field, into a new EventoWfEf. Along the
 * way they fill the foreign-key ids from the referenced objects and convert the resulting state
 * and the users to their EF types.
 */
using static CAPATAZ.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using CAPATAZ.Modelo.UBI.OPic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Modelo.EventosDelUsuario;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Newtonsoft.Json;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.IYD.Proyectos;

namespace CAPATAZ.Modelo.WF
{
    [ComVisible(false)]
    [Table("dbo.CZWF_EVENTOS")]
    public class EventoWfEf : EventoWf<EntidadWf>, IBaseEntityCz
    {
        [Column("tipo_enti")]
        [MaxLength(5)]
        [Required]
        [ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public string CodEntidad { get; set; }


        /// <summary>
        /// The code is always derived from Nombre in upper case, so "Aprobar" reads as "APROBAR".
        /// Nombre must be set before Codigo is read, because ToUpper is called on it directly.
        /// </summary>
        public override string Codigo
        {
            get
            {
                return base.Nombre.ToUpper();
            }
        }

        public override TiposDeEntidad TipoEntidad
        {
            get
            {
                // With no workflow or no entity, an empty string is parsed instead of null, so the
                // parse never receives a null.
                return (Entidad?.Codigo ?? "").GetEnumValue<TiposDeEntidad>();
            }
        }

        /// <summary>
        /// This Column attribute applies to IdEstado, even though it sits before the region marker.
        /// IdEstado is the foreign-key column id_est_res that EstadoResultante points to.
        /// </summary>
        [Column("id_est_res")]
        #region  Relación foránea con EstadoWf
        public int IdEstado { get; set; }

        /// <summary>
        /// Stores the state in the base property and exposes it with the EF type. The getter's
        /// reference cast returns null for null, but throws if the base holds a state that is not
        /// an EstadoWfEf.
        /// </summary>
        [ForeignKey("IdEstado")]
        public virtual EstadoWfEf EstadoResultante { get => (EstadoWfEf)base.EstadoResultante; set => base.EstadoResultante = value; }
        #endregion


        /// <summary>
        /// Kept out of JSON so that serialization does not follow the WorkFlow graph into the
        /// entity. It returns null when WorkFlow is null.
        /// </summary>
        [JsonIgnore]
        public override EntidadCz Entidad
        {
            get
            {
                return WorkFlow?.Entidad;
            }
        }

        /// <summary>
        /// Each of these getters parses its Description string on every read, so changing the
        /// string changes the enum at once.
        /// </summary>
        public override ModosDeEdicion EdicionUsuario { get => DescriptionEdicionUsuario.GetEnumValue<ModosDeEdicion>(); }
        public override ModosDeEdicion EdicionFecha { get => DescriptionEdicionFecha.GetEnumValue<ModosDeEdicion>(); }
        public override ModosDeEdicion EdicionNota { get => DescriptionEdicionNota.GetEnumValue<ModosDeEdicion>(); }

        public override TipoDeSeparadorBotonToolBar Separador { get => DescriptionSeparador.GetEnumValue<TipoDeSeparadorBotonToolBar>(); }

        /// <summary>
        /// Computed means the database supplies the value and EF does not send it on insert or
        /// update. It is read back after SaveChanges.
        /// </summary>
        [Column("fyh_ins")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        // ** IMPORTANTE: Debe ser propiedad visible. PERO en EF no sera visible en el datagridview de Opciones de WorkFlow !!!! ***
        [Browsable(false)]
        [ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public DateTime Insertado { get; set; }

        [Column("usu_ins")]
        [Required]
        [MaxLength(40)]
        // ** IMPORTANTE: Debe ser propiedad visible. PERO en EF no sera visible en el datagridview de Opciones de WorkFlow !!!! ***
        [Browsable(false)]
        [ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public string UsuarioInserto { get; set; }

        [Column("filler2")]
        // ** IMPORTANTE: Debe ser propiedad visible. PERO en EF no sera visible en el datagridview de Opciones de WorkFlow !!!! ***
        [Browsable(false)]
        [ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public decimal FillerDecimal { get; set; }

        [Column("filler1")]
        [MaxLength(20)]
        // ** IMPORTANTE: Debe ser propiedad visible. PERO en EF no sera visible en el datagridview de Opciones de WorkFlow !!!! ***
        [Browsable(false)]
        [ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public string FillerString { get; set; }

        /// <summary>
        /// As an EF concurrency token, this value is added to the WHERE clause of updates and
        /// deletes. If the row changed since it was loaded, SaveChanges throws a
        /// DbUpdateConcurrencyException.
        /// </summary>
        [Timestamp]

        // ** IMPORTANTE: Debe ser propiedad visible. PERO en EF no sera visible en el datagridview de Opciones de WorkFlow !!!! ***
        [Browsable(false)]
        [ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public byte[] TimeStamp { get; set; }

        #region Cast entre EventoWf y EventoWfEf

        /// <summary>
        /// Builds a new EF event from an event of another entity type. Null input gives null, and
        /// the source object is never returned as is.
        /// </summary>
        public static explicit operator EventoWfEf(EventoWf<OrdenDePickingDesdePedidos> v)
        {
            if (v is null)
                return null;

            EventoWfEf e = new EventoWfEf()
            {
                Id = v.Id,
                Id_eve_wf = v.Id_eve_wf,
                IdEventosAplicablesAEstados = v.IdEventosAplicablesAEstados,
                Orden = v.Orden
            };

            // A missing workflow leaves the foreign key at 0 rather than null, because IdWorkFlow
            // is an int.
            e.IdWorkFlow = v.WorkFlow?.Id ?? 0;
            e.WorkFlow = v.WorkFlow;
            e.Codigo = v.Codigo;
            e.Nombre = v.Nombre;
            e.Descripcion = v.Descripcion;
            // The state id is taken from the referenced state for the same reason, and is 0 when
            // there is none.
            e.IdEstado = v.EstadoResultante?.Id ?? 0;
            e.EstadoResultante = (EstadoWfEf)v.EstadoResultante;
            e.Activo = v.Activo;
            e.Adjuntos = v.Adjuntos;
            // The getters of this type read these strings, so these four lines decide what
            // EdicionUsuario, EdicionFecha, EdicionNota and Separador return afterwards.
            e.DescriptionEdicionUsuario = v.EdicionUsuario.GetDescription();
            e.DescriptionEdicionFecha = v.EdicionFecha.GetDescription();
            e.DescriptionEdicionNota = v.EdicionNota.GetDescription();
            e.DescriptionSeparador = v.Separador.GetDescription();
            e.EdicionUsuario = v.EdicionUsuario;
            e.EdicionFecha = v.EdicionFecha;
            e.EdicionNota = v.EdicionNota;
            e.BMP = v.BMP;
            e.LetraDeAcceso = v.LetraDeAcceso;
            e.TeclaDeAcceso = v.TeclaDeAcceso;
            e.MensajeAlValidar = v.MensajeAlValidar;
            e.SolicitaConfirmacion = v.SolicitaConfirmacion;
            e.Personalizado = v.Personalizado;
            e.Separador = v.Separador;
            e.Condicion = v.Condicion;
            e.NombreUsuarioModifCondicion = v.NombreUsuarioModifCondicion;
            e.FechaModifCondicion = v.FechaModifCondicion;
            e.PostCodigo = v.PostCodigo;
            e.NombreUsuarioModifPostCodigo = v.NombreUsuarioModifPostCodigo;
            e.FechaModifPostCodigo = v.FechaModifPostCodigo;
            e.LimpiaAsignacion = v.LimpiaAsignacion;
            e.NombreUsuarioModif = v.NombreUsuarioModif;
            e.FechaModif = v.FechaModif;
            e.Tipo = v.Tipo;
            e.Entidad = v.Entidad; // La variable no se mapea en DB pero se vincula en tiempo de ejecución
            // Null users are dropped before the cast, and the list comes out empty rather than
            // null if every user is null. If v.Usuarios is null, e.Usuarios ends up null instead
            // of the default empty set.
            e.Usuarios = v.Usuarios?.Where(u => !(u is null)).Select(u => (UsuarioEventoWfEf)u).ToList();
            // Back-links each converted user to the new event, so EF sees the relation from both
            // sides when it saves. ToList is only used here to get ForEach.
            e.Usuarios?.ToList().ForEach(u => u.EventoWf = e);
            return e;
        }

        /// <summary>
        /// Same field-by-field copy as the conversion from the Pedidos picking orders, including
        /// the null result, the 0 defaults for the ids, the filtering of null users and the
        /// back-link of each user.
        /// </summary>
        public static explicit operator EventoWfEf(EventoWf<OrdenDePickingDesdeOTs> v)
        {
            if (v is null)
                return null;

            EventoWfEf e = new EventoWfEf()
            {
                Id = v.Id,
                Id_eve_wf = v.Id_eve_wf,
                IdEventosAplicablesAEstados = v.IdEventosAplicablesAEstados,
                Orden = v.Orden
            };

            e.IdWorkFlow = v.WorkFlow?.Id ?? 0;
            e.WorkFlow = v.WorkFlow;
            e.Codigo = v.Codigo;
            e.Nombre = v.Nombre;
            e.Descripcion = v.Descripcion;
            e.IdEstado = v.EstadoResultante?.Id ?? 0;
            e.EstadoResultante = (EstadoWfEf)v.EstadoResultante;
            e.Activo = v.Activo;
            e.Adjuntos = v.Adjuntos;
            e.DescriptionEdicionUsuario = v.EdicionUsuario.GetDescription();
            e.DescriptionEdicionFecha = v.EdicionFecha.GetDescription();
            e.DescriptionEdicionNota = v.EdicionNota.GetDescription();
            e.DescriptionSeparador = v.Separador.GetDescription();
            e.EdicionUsuario = v.EdicionUsuario;
            e.EdicionFecha = v.EdicionFecha;
            e.EdicionNota = v.EdicionNota;
            e.BMP = v.BMP;
            e.LetraDeAcceso = v.LetraDeAcceso;
            e.TeclaDeAcceso = v.TeclaDeAcceso;
            e.MensajeAlValidar = v.MensajeAlValidar;
            e.SolicitaConfirmacion = v.SolicitaConfirmacion;
            e.Personalizado = v.Personalizado;
            e.Separador = v.Separador;
            e.Condicion = v.Condicion;
            e.NombreUsuarioModifCondicion = v.NombreUsuarioModifCondicion;
            e.FechaModifCondicion = v.FechaModifCondicion;
            e.PostCodigo = v.PostCodigo;
            e.NombreUsuarioModifPostCodigo = v.NombreUsuarioModifPostCodigo;
            e.FechaModifPostCodigo = v.FechaModifPostCodigo;
            e.LimpiaAsignacion = v.LimpiaAsignacion;
            e.NombreUsuarioModif = v.NombreUsuarioModif;
            e.FechaModif = v.FechaModif;
            e.Tipo = v.Tipo;
            e.Entidad = v.Entidad; // La variable no se mapea en DB pero se vincula en tiempo de ejecución
            e.Usuarios = v.Usuarios?.Where(u => !(u is null)).Select(u => (UsuarioEventoWfEf)u).ToList();
            e.Usuarios?.ToList().ForEach(u => u.EventoWf = e);
            return e;
        }

        /// <summary>
        /// Same field-by-field copy again, for project versions, with identical handling of null
        /// input, missing ids and users.
        /// </summary>
        public static explicit operator EventoWfEf(EventoWf<VersionDeProyecto> v)
        {
            if (v is null)
                return null;

            EventoWfEf e = new EventoWfEf()
            {
                Id = v.Id,
                Id_eve_wf = v.Id_eve_wf,
                IdEventosAplicablesAEstados = v.IdEventosAplicablesAEstados,
                Orden = v.Orden
            };

            e.IdWorkFlow = v.WorkFlow?.Id ?? 0;
            e.WorkFlow = v.WorkFlow;
            e.Codigo = v.Codigo;
            e.Nombre = v.Nombre;
            e.Descripcion = v.Descripcion;
            e.IdEstado = v.EstadoResultante?.Id ?? 0;
            e.EstadoResultante = (EstadoWfEf)v.EstadoResultante;
            e.Activo = v.Activo;
            e.Adjuntos = v.Adjuntos;
            e.DescriptionEdicionUsuario = v.EdicionUsuario.GetDescription();
            e.DescriptionEdicionFecha = v.EdicionFecha.GetDescription();
            e.DescriptionEdicionNota = v.EdicionNota.GetDescription();
            e.DescriptionSeparador = v.Separador.GetDescription();
            e.EdicionUsuario = v.EdicionUsuario;
            e.EdicionFecha = v.EdicionFecha;
            e.EdicionNota = v.EdicionNota;
            e.BMP = v.BMP;
            e.LetraDeAcceso = v.LetraDeAcceso;
            e.TeclaDeAcceso = v.TeclaDeAcceso;
            e.MensajeAlValidar = v.MensajeAlValidar;
            e.SolicitaConfirmacion = v.SolicitaConfirmacion;
            e.Personalizado = v.Personalizado;
            e.Separador = v.Separador;
            e.Condicion = v.Condicion;
            e.NombreUsuarioModifCondicion = v.NombreUsuarioModifCondicion;
            e.FechaModifCondicion = v.FechaModifCondicion;
            e.PostCodigo = v.PostCodigo;
            e.NombreUsuarioModifPostCodigo = v.NombreUsuarioModifPostCodigo;
            e.FechaModifPostCodigo = v.FechaModifPostCodigo;
            e.LimpiaAsignacion = v.LimpiaAsignacion;
            e.NombreUsuarioModif = v.NombreUsuarioModif;
            e.FechaModif = v.FechaModif;
            e.Tipo = v.Tipo;
            e.Entidad = v.Entidad; // La variable no se mapea en DB pero se vincula en tiempo de ejecución
            e.Usuarios = v.Usuarios?.Where(u => !(u is null)).Select(u => (UsuarioEventoWfEf)u).ToList();
            e.Usuarios?.ToList().ForEach(u => u.EventoWf = e);
            return e;
        }

        /// <summary>
        /// This is a named method rather than an operator because C# does not allow a user-defined
        /// conversion from a base class, and EventoWfEf derives from EventoWf&lt;EntidadWf&gt;.
        /// </summary>
        public static EventoWfEf FromEventoWfEntidadEf(EventoWf<EntidadWf> v)
        {
            if (v is null)
                return null;
            // An instance that is already EventoWfEf is returned as the same object, without a
            // copy.
            if (v is EventoWfEf)
                return v as EventoWfEf;

            EventoWfEf e = new EventoWfEf()
            {
                Id = v.Id,
                Id_eve_wf = v.Id_eve_wf,
                IdEventosAplicablesAEstados = v.IdEventosAplicablesAEstados,
                Orden = v.Orden
            };

            e.IdWorkFlow = v.WorkFlow?.Id ?? 0;
            e.WorkFlow = v.WorkFlow;
            e.Codigo = v.Codigo;
            e.Nombre = v.Nombre;
            e.Descripcion = v.Descripcion;
            e.IdEstado = v.EstadoResultante?.Id ?? 0;
            // The state goes through EstadoWfEf.FromEstadoWfEntidadEf instead of a cast, since it
            // is also an EntidadWf state.
            e.EstadoResultante = EstadoWfEf.FromEstadoWfEntidadEf(v.EstadoResultante);
            e.Activo = v.Activo;
            e.Adjuntos = v.Adjuntos;
            e.DescriptionEdicionUsuario = v.EdicionUsuario.GetDescription();
            e.DescriptionEdicionFecha = v.EdicionFecha.GetDescription();
            e.DescriptionEdicionNota = v.EdicionNota.GetDescription();
            e.DescriptionSeparador = v.Separador.GetDescription();
            e.EdicionUsuario = v.EdicionUsuario;
            e.EdicionFecha = v.EdicionFecha;
            e.EdicionNota = v.EdicionNota;
            e.BMP = v.BMP;
            e.LetraDeAcceso = v.LetraDeAcceso;
            e.TeclaDeAcceso = v.TeclaDeAcceso;
            e.MensajeAlValidar = v.MensajeAlValidar;
            e.SolicitaConfirmacion = v.SolicitaConfirmacion;
            e.Personalizado = v.Personalizado;
            e.Separador = v.Separador;
            e.Condicion = v.Condicion;
            e.NombreUsuarioModifCondicion = v.NombreUsuarioModifCondicion;
            e.FechaModifCondicion = v.FechaModifCondicion;
            e.PostCodigo = v.PostCodigo;
            e.NombreUsuarioModifPostCodigo = v.NombreUsuarioModifPostCodigo;
            e.FechaModifPostCodigo = v.FechaModifPostCodigo;
            e.LimpiaAsignacion = v.LimpiaAsignacion;
            e.NombreUsuarioModif = v.NombreUsuarioModif;
            e.FechaModif = v.FechaModif;
            e.Tipo = v.Tipo;
            // Unlike the operators, this method neither assigns Entidad nor sets u.EventoWf on the
            // converted users. Entidad still resolves through WorkFlow.
            e.Usuarios = v.Usuarios?.Where(u => !(u is null)).Select(u => (UsuarioEventoWfEf)u).ToList();
            return e;
        }

        #endregion Cast entre EventoWf y EventoWfEf

        /// <summary>
        /// A new instance starts with these one-character codes until a conversion or an EF load
        /// overwrites them.
        /// </summary>
        [Column("emo_usu")]
        [StringLength(1)]
        public string DescriptionEdicionUsuario { get; set; } = "M";

        [Column("emo_fecha")]
        [StringLength(1)]
        public string DescriptionEdicionFecha { get; set; } = "M";

        [Column("emo_nota")]
        [StringLength(1)]
        public string DescriptionEdicionNota { get; set; } = "E";

        /// <summary>
        /// Attributo agregado para almapeo con Entity Framework
        /// </summary>
        [Column("separador", TypeName = "Char")]
        [StringLength(1)]
        public string DescriptionSeparador { get; set; } = "";

        /// <summary>
        /// Starts as an empty set, so Add works on a new instance. The conversions replace it with
        /// a List, or with null when the source has no users.
        /// </summary>
        public virtual ICollection<UsuarioEventoWfEf> Usuarios { get; set; } = new HashSet<UsuarioEventoWfEf>();

        /// <summary>
        /// None of the conversions fill this collection; it is only populated through EF.
        /// </summary>
        public virtual ICollection<EventoRegistrado> EventosRegistrados { get; set; } = new HashSet<EventoRegistrado>();
    }
}
