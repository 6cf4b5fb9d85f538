/*
 * Maps a machine row of CZAS06, holding its costs, purchase and sale data, currency amounts,
 * sector link and a stored value for each weekday. SegundosDiaSem picks one of those seven weekday
 * values for a given DayOfWeek. GetDicMapper supplies a property-to-column name table for import,
 * and equality compares the machine number only.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.IYD
{
    [System.ComponentModel.DataAnnotations.Schema.Table ( "dbo.CZAS06" )]
    [ClassInterface( ClassInterfaceType.None )]
    public class Maquina : EntidadImportable<Maquina>, IEquatable<Maquina>
    {
        /// <summary>
        /// Inicio is NotMapped, so every instance, loaded or new, starts at 08:00 until code sets
        /// it. The view table name is fixed here to match the Table attribute.
        /// </summary>
        public Maquina()
        {
            Inicio = new TimeSpan( 8, 0, 0 );
            NomTablaVista = "CZAS06";
        }

        /// <summary>
        /// Maps the weekday straight onto its column property and does no conversion. For example,
        /// DayOfWeek.Monday returns SegundosLun.
        /// </summary>
        public int SegundosDiaSem( System.DayOfWeek diaSem )
        {
            switch ( diaSem )
            {
                case System.DayOfWeek.Monday:       return SegundosLun;
                case System.DayOfWeek.Tuesday:      return SegundosMar;
                case System.DayOfWeek.Wednesday:    return SegundosMie;
                case System.DayOfWeek.Thursday:     return SegundosJue;
                case System.DayOfWeek.Friday:       return SegundosVie;
                case System.DayOfWeek.Saturday:     return SegundosSab;
                // Sunday takes this branch, and so does any value cast into DayOfWeek outside
                // Monday to Saturday.
                default:                            return SegundosDom;
            }
        }

        [Key]
        [Column ( "N_MAQUINA" )]
        [RotuloId(0)]
        public int Id { get; set; }

        [Column ( "NOM_MAQ" )]
        [StringLength ( 30 )]
        [RotuloId(1)]
        public virtual string Nombre { get; set; }

        [Column ( "VIDA_UTIL" )]
        public virtual byte VidaUtil { get; set; }

        [Column ( "HORAS_DIA" )]
        public virtual byte HorasxDia { get; set; }

        [Column ( "COSTO_HORA" )]
        public virtual decimal CostoxHora { get; set; }

        [Column ( "NRO_TAL_OM" )]
        public virtual byte TalonarioOM { get; set; }

        [Column ( "CRITICIDAD" )]
        public virtual short Criticidad { get; set; }

        [Column ( "HABILITADA" )]
        public virtual bool Habilitada { get; set; }

        [Column ( "OBSERVACIO" )]
        [StringLength ( 4000 )]
        public virtual string Observacion { get; set; }

        [Column ( "FEC_COMPRA" )]
        public virtual DateTime FechaCompra { get; set; }

        [Column ( "FEC_VENTA" )]
        public virtual DateTime FechaVenta { get; set; }

        /// <summary>
        /// The Column attribute maps SectorId for Entity Framework, while ColumnaDb gets the same
        /// marker value that Inicio carries.
        /// </summary>
        [Column ( "SECTOR" )]
        [Browsable(false)]
        [ColumnaDb ( "_#_@_NoMapeableEnDB_@_#_" )]
        public int SectorId { get; set; }

        [ForeignKey ( "SectorId" )]
        public virtual Sector Sector { get; set; }

        // Horario de comienzo.
        [NotMapped]
        [Browsable(false)]
        [ColumnaDb ( "_#_@_NoMapeableEnDB_@_#_" )]
        public virtual TimeSpan Inicio { get; set; }

        /// <summary>
        /// SegundosDiaSem returns these seven properties unchanged, so callers get whatever unit
        /// the HS_ columns store.
        /// </summary>
        [Column ( "HS_LUN" )]
        public virtual int SegundosLun { get; set; }

        [Column ( "HS_MAR" )]
        public virtual int SegundosMar { get; set; }

        [Column ( "HS_MIE" )]
        public virtual int SegundosMie { get; set; }

        [Column ( "HS_JUE" )]
        public virtual int SegundosJue { get; set; }

        [Column ( "HS_VIE" )]
        public virtual int SegundosVie { get; set; }

        [Column ( "HS_SAB" )]
        public virtual int SegundosSab { get; set; }

        [Column ( "HS_DOM" )]
        public virtual int SegundosDom { get; set; }

        [Column ( "cod_articu" )]
        [StringLength ( 15 )]
        public string CodigoArticulo { get; set; }

        [Column ( "COD_TIPO" )]
        [StringLength ( 6 )]
        public string CodigoTipo { get; set; }

        [Column ( "MARCA" )]
        [StringLength ( 30 )]
        public string Marca { get; set; }

        [Column ( "ORIGEN" )]
        [StringLength ( 30 )]
        public string Origen { get; set; }

        [Column ( "NRO_SERIE" )]
        [StringLength ( 30 )]
        public string NumeroSerie { get; set; }

        [Column ( "DIRECC_MAQ" )]
        [StringLength ( 100 )]
        public string DireccionMaquina { get; set; }

        [Column ( "COD_MONE" )]
        [MaxLength ( 10 )]
        public string CodigoMoneda { get; set; }

        [Column ( "CANT_MONE" )]
        public decimal CantidadMoneda { get; set; }

        [Column ( "COTIZ_MONE" )]
        public decimal CotizacionMoneda { get; set; }

        [Column ( "CAN_MON_EX" )]
        public decimal CantidadMonedaEx { get; set; }

        /// <summary>
        /// Gets the FK-CONST-OPERACIO-MAQUINA2 (inverse 
        /// navigation property).
        /// </summary>
        public virtual System.Collections.Generic.ICollection<OperacionMaquina> OperacionMaquina { get; set; }

        #region DicMapper

        /// <summary>
        /// The 'new static' hides the base member: a call made through the base type binds at
        /// compile time to the base version. Each call builds a fresh dictionary with lowercase
        /// column names. Sector maps to null, not SectorId. CodigoTipo, Marca, Origen, NumeroSerie,
        /// DireccionMaquina and the currency fields have no entry.
        /// </summary>
        protected internal new static Dictionary<string, string> GetDicMapper()
        {
            return new Dictionary<string, string>
            {
                { nameof ( Id ), "n_maquina" }
                ,
                { nameof ( Nombre ), "nom_maq" }
                ,
                { nameof ( VidaUtil ), "vida_util" }
                ,
                { nameof ( HorasxDia ), "horas_dia" }
                ,
                { nameof ( CostoxHora ), "costo_hora" }
                ,
                { nameof ( TalonarioOM ), "nro_tal_om" }
                ,
                { nameof ( Criticidad ), "criticidad" }
                ,
                { nameof ( Habilitada ), "habilitada" }
                ,
                { nameof ( Observacion ), "observacio" }
                ,
                { nameof ( FechaCompra ), "fec_compra" }
                ,
                { nameof ( FechaVenta ), "fec_venta" }
                ,
                { nameof ( Sector ), null }
                ,
                { nameof ( SegundosLun ), "hs_lun" }
                ,
                { nameof ( SegundosMar ), "hs_mar" }
                ,
                { nameof ( SegundosMie ), "hs_mie" }
                ,
                { nameof ( SegundosJue ), "hs_jue" }
                ,
                { nameof ( SegundosVie ), "hs_vie" }
                ,
                { nameof ( SegundosSab ), "hs_sab" }
                ,
                { nameof ( SegundosDom ), "hs_dom" }
                ,
                { nameof ( CodigoArticulo ), "cod_articu" }
            };
        }

        #endregion

        /// <summary>
        /// Only Id is compared, so two instances with the same machine number are equal even when
        /// every other field differs.
        /// </summary>
        public bool Equals(Maquina other)
        {
            return Id == other.Id;
        }
    }
}
