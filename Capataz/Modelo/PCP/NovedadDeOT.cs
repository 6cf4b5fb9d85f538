/*
 * Maps one row of table dbo.CZAP15 to a report recorded against an OT, holding dates, good,
 * defective and rejected quantities, and machine and setup times. Scalar key columns carry foreign
 * keys to the OT, operation, machine and supplier, and Entity Framework resolves the matching
 * navigation properties from them. The stock document is reached through a two-column composite
 * key.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using static CAPATAZ.ExtensionMethods;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.IYD;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.VYC;

namespace CAPATAZ.Modelo.PCP
{
    /// <summary>
    /// ClassInterface None stops COM from generating a class interface, so COM clients see the type
    /// only through the interfaces it implements.
    /// </summary>
    [Table("dbo.CZAP15"), ClassInterface(ClassInterfaceType.None)]
    // ReSharper disable once InconsistentNaming
    public class NovedadDeOT : BaseEntityCzOld, IEquatable<NovedadDeOT>, IBaseEF
    {
        [Identificador(0)]
        public int Id { get; set; }

        /// <summary>
        /// Holds the id_ap10 column, and ForeignKey("OT") names the navigation property this value
        /// loads.
        /// </summary>
        [Column("id_ap10")]
        [ForeignKey("OT")]
        [Browsable(false)]
        public int OTId { get; set; }

        [Required]
        public virtual OT OT { get; set; }

        [RotuloId(0)]
        [Column("t_comp"), StringLength(3), Required]
        public string Comp { get; set; }

        [RotuloId(1)]
        [Column("n_of"), StringLength(13), Required]
        public string Numero { get; set; }

        [Column("reng_nov")]
        public int Renglon { get; set; }

        [Column("fecha_nov")]
        public DateTime Fecha { get; set; }

        [Column("terminadas")]
        public bool Terminada { get; set; }

        [Column("fecha_ini")]
        public DateTime FechaIni { get; set; }

        [Column("fecha_fin")]
        public DateTime FechaFin { get; set; }

        [Column("cant_ok")]
        public decimal CantOk { get; set; }

        [Column("cant_def")]
        public decimal CantDefect { get; set; }

        [Column("cant_rech")]
        public decimal CantRechaz { get; set; }

        [Column("n_operacio"), ForeignKey("Operacion")]
        public int OperacionId { get; set; }

        public virtual Operacion Operacion { get; set; }

        [Column("n_maquina"), ForeignKey("Maquina")]
        public int MaquinaId { get; set; }

        public virtual Maquina Maquina { get; set; }

        [Column("t_maquin")]
        public decimal Tiempo { get; set; }

        [Column("t_prepmaq")]
        public decimal TiempoSetUp { get; set; }

        [Column("cod_provee"), ForeignKey("Proveedor")]
        public string CodProveedor { get; set; }

        [Required]
        public virtual Proveedor Proveedor { get; set; }

        /// <summary>
        /// The Order values on this column and on NumeroIcaOk set the sequence of the composite
        /// foreign key to IcaOk, and that sequence must follow the key order of ComprobanteDeStock.
        /// </summary>
        [Column("t_in_s", Order = 1), ForeignKey("IcaOk")]
        public string DescripcionTipoIntIcaOk { get; set; }

        /// <summary>
        /// Because it has no setter, Entity Framework does not map it, and each read recomputes it
        /// from the stored string.
        /// </summary>
        public TipoInternoMovStk TipoIntIcaOk => DescripcionTipoIntIcaOk.GetEnumValue<TipoInternoMovStk>();

        [Column("n_in_s", Order = 2), ForeignKey("IcaOk")]
        public string NumeroIcaOk { get; set; }

        public virtual ComprobanteDeStock IcaOk { get; set; }

        /// <summary>
        /// A row version checked on update and delete, so saving an entity loaded before another
        /// save of the same row fails instead of overwriting it.
        /// </summary>
        [Timestamp, Browsable(false)]
        public byte[] TimeStamp { get; set; }


        #region Métodos

        /// <summary>
        /// Only Id is compared, so two unsaved instances that both still have Id 0 count as equal.
        /// </summary>
        public bool Equals(NovedadDeOT other) => other != null && Id == other.Id;

        #endregion
    }
}
