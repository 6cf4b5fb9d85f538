/*
 * Entity for a standard task in dbo.CZTAREAS_STD_ORDENES, the record that planned and realized
 * task rows reference through their id_tarea foreign key. It holds the task code and text, an
 * enabled flag, and flags for taking part in maintenance and service. It also holds default cost,
 * fixed price, profit and currency values, plus one-to-one links to a maintenance task and a
 * service task. Id is the EF key, but Equals compares only Codigo, so two rows with different Ids
 * and the same code count as equal.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.MAN;
using CAPATAZ.Modelo.SER;

namespace CAPATAZ.Modelo
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZTAREAS_STD_ORDENES")]

    public class TareaStdOrdenes : BaseEntityCz, ITareaStd, IEquatable<TareaStdOrdenes>
    {
        #region override
        public string GetNomTablaVista()
        {
            return "CZTAREAS_STD_ORDENES";
        }
        #endregion

        /// <summary>
        /// Overrides the base Id so the key maps to column id_tarea, the column the task entities
        /// use as their foreign key.
        /// </summary>
        [Key]
        [Column("id_tarea")]
        [ColumnaDb("id_tarea")]
        [AutoNumérico]
        public override int Id { get; set; }

        [Column("cod_tarea")]
        [Required]
        [MaxLength(6)]
        [ColumnaDb("cod_tarea")]
        [Identificador]
        public string Codigo { get; set; }

        [Column("desc_tarea")]
        [Required(AllowEmptyStrings = true)]
        [MaxLength(60)]
        [ColumnaDb("desc_tarea")]
        public string Descripcion { get; set; }

        [Column("observacio")]
        [Required(AllowEmptyStrings = true)]
        [MaxLength(4000)]
        [ColumnaDb("observacio")]
        public string Observacion { get; set; }

        [Column("inhabilita")]
        [ColumnaDb("inhabilita")]
        public bool Inhabilitada { get; set; }

        /// <summary>
        /// Inverse view of Inhabilitada that EF ignores: setting Habilitada to true stores
        /// Inhabilitada as false, and reading it negates the stored flag.
        /// </summary>
        [NotMapped]
        public bool Habilitada { get => !Inhabilitada; set => Inhabilitada = !value; }

        /// <summary>
        /// The setter is internal, so only code in this assembly can change the flag;
        /// Browsable(false) hides it from property grids.
        /// </summary>
        [Column("parti_mant")]
        [ColumnaDb("parti_mant")]
        [Browsable(false)]
        public bool ParticipaEnMantenimiento { get;  internal set; }


        [Column("parti_serv")]
        [ColumnaDb("parti_serv")]
        [Browsable(false)]
        public bool ParticipaEnServicio { get;  internal set; }

        [Column("costo_tare")]
        [ColumnaDb("costo_tare")]
        public decimal Costo { get; set; }

        [Column("porc_util")]
        [ColumnaDb("porc_util")]
        public decimal PorcentajeUtilidad { get; set; }

        [Column("precio_fij")]
        [ColumnaDb("precio_fij")]
        public decimal PrecioFijo { get; set; }


        [Column("mon_cte")]
        [ColumnaDb("mon_cte")]
        public bool MonedaCorriente { get; set; }

        [Column("cod_mone")]
        [ColumnaDb("cod_mone")]
        [Required]
        [MaxLength(10)]
        public string CodigoMoneda{get;set;}

        [Column("cant_mone")]
        [ColumnaDb("cant_mone")]
        public decimal CantidadMoneda { get; set; } 

        /// <summary>
        /// Starts at 1 rather than 0 on a new instance, as in the planned-task entity.
        /// </summary>
        [Column("cotiz_mone")]
        [ColumnaDb("cotiz_mone")]
        public decimal CotizacionMoneda { get; set; } = decimal.One;

        [Column("can_mon_ex")]
        [ColumnaDb("can_mon_ex")]
        public decimal CantidadMonedaExtranjera { get; set; }


        #region ORM
        #region One-to-one

        /// <summary>
        /// Both one-to-one navigations get the ColumnaDb marker string instead of a column name,
        /// and they are virtual so EF can override them in a lazy-loading proxy.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]public virtual TareaMant TareaMant { get; set; }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]public virtual CAPATAZ.Modelo.SER.TareaServ TareaServ { get; set; }

        #endregion

        #endregion

        #region Compare
        public bool Equals(TareaStdOrdenes other)
        {
            return EntidadPOCO.CompararCon(other, o => this.Codigo == o.Codigo);
        }
        #endregion
    }
}
