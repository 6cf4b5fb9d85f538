/*
 * Abstract entity for a completed task row of dbo.CZAP27, placed within an order by TipoOrd,
 * NroOrd and Renglon, which are what Equals compares. Most members carry two mappings: Column for
 * Entity Framework and ColumnaDb for the project's own column naming. Members in the No
 * persistentes region are NotMapped for EF but still name a column through ColumnaDb. IdTareaStd
 * does the reverse: EF maps it to id_tarea, while ColumnaDb gets a marker string instead of a
 * column name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.VYC;
using CAPATAZ.Modelo.IYD;

namespace CAPATAZ.Modelo
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAP27")]
    public abstract class TareaRealizadaDeOrdenes :
        BaseEntityCz, IEquatable<TareaRealizadaDeOrdenes>
    {
        #region Basico

        /// <summary>
        /// Returns CZAP27, the Table attribute's name without the dbo. prefix.
        /// </summary>
        public string GetNomTablaVista()
        {
            return "CZAP27";
        }

        [RotuloId(1)]
        [ColumnaDb("t_comp")]
        [Required]
        [Column("t_comp")]
        [StringLength(3)]
        public virtual string TipoOrd { get; set; }

        [RotuloId(2)]
        [ColumnaDb("n_of")]
        [Required]
        [Column("n_of")]
        [StringLength(13)]
        public virtual string NroOrd { get; set; }

        [RotuloId(3)]
        [ColumnaDb("reng_tarea")]
        [Column("reng_tarea")]
        public virtual Int16 Renglon { get; set; }
        #endregion

        [ColumnaDb("seg_tarea")]
        [Column("seg_tarea")]
        public int SegTarea { get; set; }

        [ColumnaDb("seg_prep")]
        [Column("seg_prep")]
        public int SegPrepTarea { get; set; }

        [ColumnaDb("fecha_tare")]
        [Column("fecha_tare")]
        public DateTime Fecha { get; set; }

        [ColumnaDb("fyh_ini")]
        [Column("fyh_ini")]
        public DateTime Inicio { get; set; }

        [ColumnaDb("fyh_fin")]
        [Column("fyh_fin")]
        public DateTime Fin { get; set; }

        /// <summary>
        /// Shares the cod_provee ColumnaDb name with CodProveedor; EF maps only the string code,
        /// not this object.
        /// </summary>
        [ColumnaDb("cod_provee")] [NotMapped] public Proveedor Proveedor { get; set; }

        [ColumnaDb("cod_provee")]
        [Required]
        [Column("cod_provee")]
        [StringLength(6)]
        public string CodProveedor { get; set; }

        [ColumnaDb("nota_tarea")]
        [Required(AllowEmptyStrings = true)]
        [MaxLength(4000)]
        [Column("nota_tarea")]
        public string Nota { get; set; }

        /// <summary>
        /// Navigation to the standard task whose id_tarea value is held in IdTareaStd; unlike the
        /// planned-task entity, it carries no Required attribute.
        /// </summary>
        [ForeignKey(nameof(IdTareaStd))]
        public virtual TareaStdOrdenes TareaStd { get; set; }

        /// <summary>
        /// EF stores the TareaStd foreign key here in id_tarea, while ColumnaDb receives the same
        /// marker string used on TareaStdOrdenes' one-to-one navigations.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [Column("id_tarea")]
        [Browsable(false)]
        public int IdTareaStd { get; set; }

        #region No persistentes
        /// <summary>
        /// Unlike the matching fields of the planned-task entity, these values are ignored by EF
        /// here; Costo, for example, names costo_tare only through ColumnaDb.
        /// </summary>
        [ColumnaDb("costo_tare"), NotMapped] public decimal Costo { get; set; }

        [ColumnaDb("mon_cte"), NotMapped] public bool MonedaCorriente { get; set; }

        [ColumnaDb("dotacion"), NotMapped] public int Dotacion { get; set; }

        [ColumnaDb("cod_mone"), NotMapped] public Moneda Moneda { get; set; }

        [ColumnaDb("cant_mone"), NotMapped] public decimal CantidadDeMoneda { get; set; }

        [ColumnaDb("cotiz_mone"), NotMapped] public decimal Cotizacion { get; set; }

        [ColumnaDb("can_mon_ex"), NotMapped] public decimal CantidadDeMonedaExtranjera { get; set; }

        [ColumnaDb("cod_clasif"), NotMapped] public ClasificacionDeTareas Clasificacion { get; set; }

        /// <summary>
        /// TiempoDeParada names seg_parada, a column with no counterpart on the planned-task
        /// entity.
        /// </summary>
        [ColumnaDb("seg_parada"), NotMapped] public decimal TiempoDeParada { get; set; }

        [ColumnaDb("con_cargo"), NotMapped] public bool ConCargo { get; set; }

        [ColumnaDb("porc_util"), NotMapped] public decimal PorcentajeDeUtilidad { get; set; }

        [ColumnaDb("precio"), NotMapped] public decimal Precio { get; set; }

        [ColumnaDb("Maquina"), NotMapped] public virtual Maquina Maquina { get; set; }

        #endregion

        #region Compare
        public bool Equals(TareaRealizadaDeOrdenes other)
        {
            return EntidadPOCO.CompararCon(other, o => TipoOrd == o.TipoOrd && NroOrd == o.NroOrd && Renglon == o.Renglon);
        }

        #endregion

    }
}
