/*
 * Maps one version of a project in CZPROY_VERS, with currency, external purchase-order data,
 * work-order numbering, certification settings and child items, expenses and certifications.
 * Workflow state is kept in EstadoId and EstadoPrevioId, and IWorkFleable reaches it through
 * explicit properties that cast the base state objects. Database-computed totals feed the
 * participation percentages against Totales.CostoTotal. Equality uses project and version number,
 * and ToString prints the key values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Attributes.Enums;
using CAPATAZ.Modelo.Asignacion;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.IYD.Proyectos;
using CAPATAZ.Modelo.IYD.Proyectos.Responses;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.WF;

namespace CAPATAZ.Modelo.IYD.Proyectos
{
    [System.ComponentModel.DataAnnotations.Schema.Table ( "dbo.CZPROY_VERS" )]
    [ClassInterface( ClassInterfaceType.None )]
    public class VersionDeProyecto : BaseEntityWf, IEquatable<VersionDeProyecto>, IWorkFleable<VersionDeProyecto>,
        IAsignable<VersionDeProyecto>
    {
        #region Propiedades

        /// <summary>
        /// Fixed names of the view, assignment and assigned-user tables for this entity.
        /// </summary>
        public override string GetNomTablaVista()
        {
            return "CZPROY_VERS";
        }
        public override string GetNomTablaAsignaciones()
        {
            return "CZASIG_PROY";
        }
        public override string GetNomTablaUsuariosAsignados()
        {
            return "CZASIGUSU_PROY";
        }


        /// <summary>
        /// Identificador orders the key parts: this Id is 0, Proyecto is 1 and Version is 2.
        /// ToString relies on that order to print the values.
        /// </summary>
        [Key]
        [Column ( "id_vproy" )]
        [ColumnaDb ( "id_vproy" )]
        [AutoNumérico]
        [Identificador ( 0 )]
        [RotuloId(0)]
        public override int Id { get; set; }


        [Column ( "id_proy" )]
        [Browsable(false)]
        [ForeignKey ( "Proyecto" )]
        public int ProyectoId { get; set; }

        [ColumnaDb ( "numero" )]
        [Identificador(1)]
        public virtual Proyecto Proyecto { get; set; }


        [ColumnaDb ( "version" )]
        [Identificador ( 2 )]
        public byte Version { get; set; }

        [ColumnaDb ( "fecha" )]
        public DateTime Fecha { get; set; }

        [Column ( "cod_mone" )]
        [StringLength ( 10 )]
        [Required ( AllowEmptyStrings = true )]
        public string CodigoMoneda { get; set; }

        [Column ( "cotiz_mone" )]
        public decimal CotizacionMoneda { get; set; }

        [ColumnaDb ( "leyenda" )]
        [MaxLength ( 60 )]
        [Required ( AllowEmptyStrings = true )]
        public string Leyenda { get; set; }

        [ColumnaDb ( "nota" )]
        [MaxLength ( 4000 )]
        [Required ( AllowEmptyStrings = true )]
        public string Nota { get; set; }


        [Column ( "id_est_act" )]
        public override int EstadoId { get; set; }

        /// <summary>
        /// Explicit interface implementation. The getter casts the base Estado, and the setter
        /// casts to EstadoWfEf, so a value of any other runtime type throws InvalidCastException.
        /// </summary>
        [ColumnaDb ( "id_est_act" )]
        [ForeignKey ( "EstadoId" )]
        [Required]
        EstadoWf<VersionDeProyecto> IWorkFleable<VersionDeProyecto>.Estado
        {
            get { return (EstadoWf<VersionDeProyecto>) Estado;  }
            set { Estado = (EstadoWfEf) value; }
        }


        [Column ( "id_est_ant" )]
        public int EstadoPrevioId { get; set; }

        /// <summary>
        /// Same cast pattern for the previous workflow state, which is backed by EstadoPrevioId.
        /// </summary>
        [ColumnaDb ( "id_est_ant" )]
        [ForeignKey ( "EstadoPrevioId" )]
        [Required]
        EstadoWf<VersionDeProyecto> IWorkFleable<VersionDeProyecto>.EstadoPrevio
        {
            get { return (EstadoWf<VersionDeProyecto>) EstadoPrevio; }
            set { EstadoPrevio = (EstadoWfEf) value; }
        }


        // Datos de OC Externa

        [ColumnaDb ( "nro_o_comp" )]
        [Column("nro_o_comp")]
        [MaxLength ( 14 )]
        [Required ( AllowEmptyStrings = true )]
        public string NumeroOC { get; set; }

        [ColumnaDb ( "fecha_oc" )]
        [Column ( "fecha_oc" )]
        public DateTime FechaOC { get; set; }

        [Column ( "can_mon_oc" )]
        public decimal CantidadMonedaOC { get; set; }

        [Column ( "cod_mon_oc" )]
        [StringLength ( 10 )]
        [Required ( AllowEmptyStrings = true )]
        public string CodigoMonedaOC { get; set; }

        [Column ( "cot_mon_oc" )]
        public decimal CotizacionMonedaOC { get; set; }

        [Column ( "leyenda_oc" )]
        [MaxLength ( 60 )]
        [Required ( AllowEmptyStrings = true )]
        public string LeyendaOC { get; set; }

        [Column ( "fec_ent_oc" )]
        public DateTime FechaEntregaOC { get; set; }


        // Generación de OT
        [ColumnaDb ( "t_ot" )]
        [Column ( "t_ot" )]
        [MaxLength ( 3 )]
        [Required ( AllowEmptyStrings = true )]
        public string TipoOT { get; set; }

        [ColumnaDb ( "n_ot" )]
        [Column ( "n_ot" )]
        [MaxLength ( 13 )]
        [Required ( AllowEmptyStrings = true )]
        public string NumeroOT { get; set; }

        [ColumnaDb ( "nro_tal_ot" )]
        [Column ( "nro_tal_ot" )]
        public short NroTalOT { get; set; }

        [Column ( "nrotalgot" )]
        public short NroTalParaGeneracionOT { get; set; }

        [Column ( "nrotalgott" )]
        public short NroTalParaGeneracionOTT { get; set; }


        // Otros
        [ColumnaDb ( "texto" )]
        [Column ( TypeName = "varchar(MAX)" )]
        public string Texto { get; set; }

        [Column ( "id_tipo_cot_presenta" )]
        public int TipoCotizPresentacionId { get; set; }

        [Column ( "costea_cot_mone_act" )]
        public bool CosteaConCotizMonedaActual { get; set; }

        /// <summary>
        /// NotMapped keeps Entity Framework from mapping this property, while ColumnaDb still names
        /// id_tproy.
        /// </summary>
        [ColumnaDb ( "id_tproy" )]
        [NotMapped]
        public int IdTipoDeProyecto { get; set; }

        [SqlDefault ( 1 )]
        public ModoCalculoAnticipos ModoCalculoAnticipos { get; set; }

        /// <summary>
        /// FlexValue and NotEmpty both point at the same PROYECTOS key of the app config JSON.
        /// NivelDetalleCertificacion below follows the same pattern.
        /// </summary>
        [FlexValue ( ValueSource.AppConfigJson, "PROYECTOS", "ORIGEN_IMPORTE_PARA_CERTIFICAR", true )]
        [NotEmpty ( ValueSource.AppConfigJson, "PROYECTOS", "ORIGEN_IMPORTE_PARA_CERTIFICAR", true )]
        public OrigenImporteCertificacion OrigenImporteCertificacion { get; set; }

        [FlexValue ( ValueSource.AppConfigJson, "PROYECTOS", "PED_DE_CERTIF_CON_ITEMS", true )]
        [NotEmpty ( ValueSource.AppConfigJson, "PROYECTOS", "PED_DE_CERTIF_CON_ITEMS", true )]
        public NivelDetalleCertificacion NivelDetalleCertificacion { get; set; }

        /// <summary>
        /// The collections start as empty HashSets, so members such as PuedeCertificarPedSinRem can
        /// enumerate them on a new, unsaved version.
        /// </summary>
        public virtual ICollection<ItemDeVersion> Items { get; set; } =
            new HashSet<ItemDeVersion>();

        public virtual ICollection<GastoDelProyecto> GastosDelProyecto { get; set; } =
            new HashSet<GastoDelProyecto>();

        public virtual ICollection<Certificacion> Certificaciones { get; set; } =
            new HashSet<Certificacion>();


        /// <summary>
        /// True only when the detail level is Items and each item certifies by quantity. All
        /// returns true for no items, so a version with Items level and no items qualifies.
        /// </summary>
        public bool PuedeCertificarPedSinRem =>
            NivelDetalleCertificacion == NivelDetalleCertificacion.Items
            && Items.All(i => i.ModoCertificacion == ModoCertificacionItems.PorCantidad)
            ;

        /// <summary>
        /// The database computes this value, and the protected setter keeps outside code from
        /// assigning it.
        /// </summary>
        [DatabaseGenerated ( DatabaseGeneratedOption.Computed )]
        public decimal KgsBrutos { get; protected set; }

        [DatabaseGenerated ( DatabaseGeneratedOption.Computed )]
        public decimal KgsNetos { get; protected set; }


        public Totales Totales { get; set; }


        [DatabaseGenerated ( DatabaseGeneratedOption.Computed )]
        public decimal SubTotalCosto { get; protected set; }

        /// <summary>
        /// A null Totales or a zero CostoTotal yields 0, which avoids dividing by zero. For
        /// example, SubTotalCosto 250 and CostoTotal 1000 give 25.0. decimal.Round uses banker's
        /// rounding at one decimal, so 1/3 gives 33.3.
        /// </summary>
        public decimal ParticipacionSubTotal => (Totales?.CostoTotal ?? 0) == 0
            ? 0
            : decimal.Round ( SubTotalCosto / Totales.CostoTotal * 100, 1 );


        [DatabaseGenerated ( DatabaseGeneratedOption.Computed )]
        public decimal Gastos { get; protected set; }

        /// <summary>
        /// Same formula for expenses. For example, Gastos 50 over CostoTotal 400 gives 12.5.
        /// </summary>
        public decimal ParticipacionGastos => (Totales?.CostoTotal ?? 0) == 0
            ? 0
            : decimal.Round ( Gastos / Totales.CostoTotal * 100, 1 );


        #endregion
        #region IEquatable

        /// <summary>
        /// Matches on ProyectoId and Version rather than Id, so an unsaved copy of an existing
        /// version compares equal to it.
        /// </summary>
        public bool Equals(VersionDeProyecto other)
            => CompararCon(other, o => ProyectoId == o.ProyectoId && Version == o.Version);

        #endregion

        #region Otro

        /// <summary>
        /// Blank key values become "&lt;Vacío&gt;" and the others are trimmed. The string array is
        /// passed as the params object array, so it must hold at least three values or
        /// string.Format throws FormatException. For example, {"12"," 345 ","3"} gives "Id=12
        /// 345/3".
        /// </summary>
        public override string ToString()
        {
            var valsKeys = GetValoresPropKeys()
                .Select( kv => string.IsNullOrWhiteSpace( kv ) ? "<Vacío>" : kv )
                .Select( kv => kv.Trim() )
                .ToArray();

            return string.Format( "Id={0}   {1}/{2}", valsKeys );
        }


        #endregion

    }
}
