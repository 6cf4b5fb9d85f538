/*
 * Maps a workflow definition to dbo.CZWF: it belongs to one EntidadCz, has a byte number, a name,
 * an active flag, an optional related entity and ExigenciasDeUso settings for summary, type and
 * priority. It owns the states, events, types, priorities, texts and users tied to it, each as an
 * Entity Framework collection, plus one unmapped event list that only in-memory code fills.
 * Foreign keys appear twice: a scalar id for Entity Framework and a navigation carrying the
 * ColumnaDb column name. Equals identifies a workflow by entity id plus number, not by Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using static System.Linq.Enumerable;

// ReSharper disable InconsistentNaming
// ReSharper disable once UnusedMember.Global
namespace CAPATAZ.Modelo.WF
{
    [ComVisible(false), Table("dbo.CZWF")]
    public class WorkFlowCz : BaseEntityCz, IEquatable<WorkFlowCz>
    {
        #region Properties

        #region Others

        #endregion Others

        [ColumnaDb("id")]
        [AutoNumérico]
        [Identificador(0)]
        public override int Id { get; set; }

        /// <summary>
        /// Entity Framework maps id_entidad here; the attribute mapper is sent to the Entidad
        /// navigation below for the same column.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [Column("id_entidad"), ForeignKey(nameof(Entidad))]
        public int IdEntidad { get; set; }

        [ColumnaDb("id_entidad")]
        [Required]
        public virtual EntidadCz Entidad { get; set; }

        /// <summary>
        /// A byte without attributes, so the range is 0 to 255 and Entity Framework names the
        /// column after the property.
        /// </summary>
        public byte Numero { get; set; }

        [Column("nom_wf")]
        [RotuloId(1),
         ColumnaDb("nom_wf")]
        public string Nombre { get; set; }

        [ColumnaDb("wf_activo")]
        [Column("wf_activo")]
        public bool Activo { get; set; }

        [ColumnaDb("usa_resu")]
        [Column("usa_resu")]
        public ExigenciasDeUso ExigeResumen { get; set; }

        /// <summary>
        /// Nullable, so a workflow may have no related entity; the string in the ForeignKey on
        /// EntidadRelacionada must keep matching this property's name.
        /// </summary>
        [Column("id_ent_rel")]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public int? IdEntidadRelacionada { get; set; }

        [ColumnaDb("id_ent_rel")]
        [ForeignKey("IdEntidadRelacionada"), RotuloId(2)]
        public virtual EntidadCz EntidadRelacionada { get; set; }

        [ColumnaDb("rel_obliga")]
        [Column("rel_obliga")]
        public bool ExigeEntidadRelacionada { get; set; }

        [ColumnaDb("rel_unica")]
        [Column("rel_unica")]
        public bool RelacionEntidadUnica { get; set; }

        [ColumnaDb("filtro_bus")]
        [Column("filtro_bus")]
        public string FiltroBusqEntidadRel { get; set; }

        [Column("usa_tipo"), ColumnaDb("usa_tipo")]
        public ExigenciasDeUso ExigeTipo { get; set; }

        [Column("usa_priori"), ColumnaDb("usa_priori")]
        public ExigenciasDeUso ExigePrioridad { get; set; }

        /// <summary>
        /// Every collection starts as an empty HashSet, so new workflows never expose null lists.
        /// </summary>
        public virtual ICollection<EstadoWfEf> Estados { get; set; } = new HashSet<EstadoWfEf>();

        public virtual ICollection<EventoWfEf> Eventos { get; set; } = new HashSet<EventoWfEf>();

        /// <summary>
        /// NotMapped means Entity Framework neither loads nor saves this list; it is empty unless
        /// other code fills it.
        /// </summary>
        [NotMapped] public virtual ICollection<EventoWfEf> EventosActivosDelUsuario { get; set; } = new HashSet<EventoWfEf>();

        public virtual ICollection<TipoWf> Tipos { get; set; } = new HashSet<TipoWf>();

        public virtual ICollection<PrioridadWf> Prioridades { get; set; } = new HashSet<PrioridadWf>();

        public virtual ICollection<TextoWf> Textos { get; set; } = new HashSet<TextoWf>();

        public virtual ICollection<UsuarioWf> Usuarios { get; set; } = new HashSet<UsuarioWf>();

        #endregion Properties

        #region IEquatable Members

        public bool Equals(WorkFlowCz other)
        {
            // With IdEntidad and Numero as the match, two unsaved workflows that are still 0 for
            // both satisfy the predicate.
            return CompararCon(other, 
                o => IdEntidad == o.IdEntidad && Numero == o.Numero);
        }


        #endregion IEquatable Members
    }
}
