/*
 * Abstract EF entity for a planned task row of dbo.CZAP26, placed within an order by TipoOrd,
 * NroOrd and Renglon, which are the only fields Equals compares. It links to its standard task
 * through IdTareaStd in column id_tarea, and carries cost, currency, staffing and profit data.
 * Fecha, Inicio, Fin and Maquina are properties that EF ignores. GetDicMapper supplies a separate
 * property-to-column map for part of these members, including columns that the EF mapping leaves
 * out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.VYC;
using CAPATAZ.Modelo.IYD;

namespace CAPATAZ.Modelo
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAP26")]
    public abstract class TareaPlaneadaDeOrdenes :
        BaseEntityCz, IEquatable<TareaPlaneadaDeOrdenes>
    {
        #region Basico
        [Column("t_comp")]
        [Required]
        [StringLength(3)]
        public virtual string TipoOrd { get; set; }

        [Column("n_of")]
        [Required]
        [StringLength(13)]
        public virtual string NroOrd { get; set; }

        [Column("reng_tarea")]
        public virtual Int16 Renglon { get; set; }
        #endregion

        [Column("cant_mone")]
        public decimal CantidadMoneda { get; set; }
        [Column("can_mon_ex")]
        public decimal CantidadMonedaExtranjera { get; set; }

        [Required]
        [Column("cod_clasif")]
        [StringLength(6)]
        public string CodigoClasificacion { get; set; }

        [Required]
        [Column("cod_mone")]
        [StringLength(10)]
        public string CodigoMoneda { get; set; }

        [Required]
        [Column("cod_provee")]
        [StringLength(6)]
        public string CodProveedor { get; set; }

        [Column("costo_tare")]
        public decimal CostoTarea { get; set; }
        /// <summary>
        /// Starts at 1 rather than 0 on a new instance.
        /// </summary>
        [Column("cotiz_mone")]
        public decimal CotizacionMoneda { get; set; } = decimal.One;
        [Column("dotacion")]
        public Int16 Dotacion { get; set; }

        /// <summary>
        /// Not mapped by EF, yet GetDicMapper maps Fecha, Inicio and Fin to fecha_tare, fyh_ini and
        /// fyh_fin.
        /// </summary>
        [NotMapped]
        public DateTime Fecha { get; set; }

        [NotMapped]
        public DateTime Fin { get; set; }

        [Column("id_tarea"),Browsable(false)]
        public int IdTareaStd { get; set; }

        [NotMapped]
        public DateTime Inicio { get; set; }

        [NotMapped]
        public virtual Maquina Maquina { get; set; }

        [Column("mon_cte")]
        public bool MonedaCorriente { get; set; }

        [Required(AllowEmptyStrings = true)]
        [MaxLength(4000)]
        [Column("nota_tarea")]
        public string Nota { get; set; }

        /// <summary>
        /// Alias for the inherited FillerDecimal: reading or writing Orden reads or writes that
        /// same value, and EF ignores this name.
        /// </summary>
        [NotMapped]
        public decimal Orden { get => FillerDecimal; set => FillerDecimal = value; }

        [Column("porc_util")]
        public decimal PorcentajeUtilidad { get; set; }

        [Column("seg_prep")]
        public int SegPrepTarea { get; set; }

        [Column("seg_tarea")]
        public int SegTarea { get; set; }

        /// <summary>
        /// Required navigation to the standard task whose key is held in IdTareaStd.
        /// </summary>
        [Required]
        [ForeignKey(nameof(IdTareaStd))]
        public virtual TareaStdOrdenes TareaStd { get; set; }

        #region Compare
        public bool Equals(TareaPlaneadaDeOrdenes other)
        {
            return EntidadPOCO.CompararCon(other, o => TipoOrd == o.TipoOrd && NroOrd == o.NroOrd && Renglon == o.Renglon);
        }

        /// <summary>
        /// The new modifier hides a base static member of the same name, so the map a caller gets
        /// depends on the type it calls through. Each call builds a fresh dictionary keyed by
        /// property name, with eleven entries. Maquina maps to null, and unlisted members such as
        /// the cost fields have no entry. Add throws on a repeated key, so each property may appear
        /// only once.
        /// </summary>
        protected internal static new Dictionary<string, string> GetDicMapper() {

            var dic = new Dictionary<string, string>();
            dic.Add(nameof(TipoOrd), "t_comp");
            dic.Add(nameof(NroOrd), "n_of");
            dic.Add(nameof(Renglon), "reng_tarea");
            dic.Add(nameof(SegTarea), "seg_tarea");
            dic.Add(nameof(SegPrepTarea), "seg_prep");
            dic.Add(nameof(Maquina), null);
            dic.Add(nameof(Fecha), "fecha_tare");
            dic.Add(nameof(Inicio), "fyh_ini");
            dic.Add(nameof(Fin), "fyh_fin");
            dic.Add(nameof(CodProveedor), "cod_provee");
            dic.Add(nameof(Nota), "nota_tarea");
            return dic;

        }

        #endregion

        /// <summary>
        /// Returns the table name without the dbo. schema prefix used in the Table attribute.
        /// </summary>
        public string GetNomTablaVista()
        {
            return "CZAP26";
        }
    }
}
