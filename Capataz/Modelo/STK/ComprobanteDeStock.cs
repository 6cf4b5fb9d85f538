/*
 * Models a stock movement voucher whose Entity Framework key is the pair of internal type and
 * internal number, not the auto-numbered Id. Most properties name a database column through
 * ColumnaDb, and RotuloId ranks the type, number and supplier/customer code from 1 to 3. The
 * internal type is stored as a string and exposed as a TipoInternoMovStk enum. The voucher type,
 * work order and lines are NotMapped, so Entity Framework does not fill them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.PCP;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ComprobanteDeStock : BaseEntityTg,
                                      IEquatable<ComprobanteDeStock>
    {
        /// <summary>
        /// Id is auto-numbered and ranked first by Identificador but carries no Key attribute.
        /// Entity Framework's key is DescriptionTipoInterno plus NumeroInterno.
        /// </summary>
        [ColumnaDb("id_sta14")] [AutoNumérico] [Identificador(0)]
        public override int Id { get; set; }

        [MaxLength(3)]
        [ColumnaDb("t_comp_stk")]
        [RotuloId(1)]
        public string CodigoTipo       { get; set; }

        [NotMapped]
        public virtual TipoDeComprobante Tipo { get; set; }

        [MaxLength(14)] [ColumnaDb("n_comp_stk")]
        [RotuloId(2)]
        public string Numero           { get; set; }

        [ColumnaDb("cod_pro_cl")] [RotuloId(3)]
        [MaxLength(6)]
        public string CodigoProveedorCliente    { get; set; }

        /// <summary>
        /// This is the first part of the composite key (Column Order 0) and holds the string form
        /// of TipoInterno. MaxLength limits it to two characters, so any TipoInternoMovStk value
        /// written through TipoInterno needs a description that fits.
        /// </summary>
        [Column("tcomp_in_s", Order = 0)] [MaxLength(2)]
        [Required]
        [Key]
        [Browsable(false)]
        [ColumnaDb("tcomp_in_s")] [Identificador(1)]
        public string           DescriptionTipoInterno { get; set; }

        [NotMapped]
        public TipoInternoMovStk TipoInterno
        {
            get => DescriptionTipoInterno.GetEnumValue<TipoInternoMovStk>();
            set => DescriptionTipoInterno = value.GetDescription<TipoInternoMovStk>();
        }

        /// <summary>
        /// This is the second part of the composite key (Order 1). Together with
        /// DescriptionTipoInterno, it must be unique across vouchers.
        /// </summary>
        [Column("ncomp_in_s", Order = 1)] [MaxLength(8)]
        [Required]
        [Key]
        [ColumnaDb("ncomp_in_s")] [Identificador(2)]
        public string           NumeroInterno               { get; set; }

        /// <summary>
        /// The nullable foreign key lets a voucher exist without a TalonarioDeStock.
        /// </summary>
        [ForeignKey("Talonario")]
        public int? NumeroTalonario { get; set; }

        [ColumnaDb("talonario")]
        public TalonarioDeStock Talonario { get; set; }

        [ColumnaDb("fecha_mov")]
        public DateTime Fecha { get; set; }

        [ColumnaDb("hora_comp")]
        [MaxLength(6)]
        public string           Hora                        { get; set; }

        [ColumnaDb("estado_mov")]
        [MaxLength(1)]
        public string           Estado                      { get; set; }

        [ColumnaDb("fecha_anu")]
        public DateTime FechaAnulacion                      { get; set; }

        [ColumnaDb("tcomp_orig")]
        [MaxLength(3)]
        public string           TipoCompOrigen              { get; set; }

        [ColumnaDb("ncomp_orig")]
        [MaxLength(14)]
        public string           NumeroCompOrigen            { get; set; }

        [ColumnaDb("observacio")]
        [MaxLength(30)]
        public string           Observacion                 { get; set; }

        [ColumnaDb("leyenda1")] [MaxLength(60)]
        public string           Leyenda1                    { get; set; }

        [ColumnaDb("leyenda2")] [MaxLength(60)]
        public string           Leyenda2                    { get; set; }

        [ColumnaDb("leyenda3")] [MaxLength(60)]
        public string           Leyenda3                    { get; set; }

        [ColumnaDb("leyenda4")] [MaxLength(60)]
        public string           Leyenda4                    { get; set; }

        [ColumnaDb("leyenda5")] [MaxLength(60)]
        public string           Leyenda5                    { get; set; }

        [ColumnaDb("usuario")] [MaxLength(120)]
        public string           Usuario                     { get; set; }

        [ColumnaDb("terminal_ingreso")] [MaxLength(255)]
        public string           Terminal                    { get; set; }

        [ColumnaDb("fyh_ingreso")]
        public DateTime FechaHoraIngreso                    { get; set; }

        /// <summary>
        /// TiempoTotal, TipoOrden, NumeroOrden and the nullable fields from SupraId on have no
        /// ColumnaDb attribute here. ComprobanteDeStockEx maps the same names to columns of
        /// dbo.CZCAB_MOV_STK.
        /// </summary>
        public decimal          TiempoTotal                 { get; set; }

        [ColumnaDb("fyh_ins")]
        public DateTime FechaHoraInsert                     { get; set; }

        [Required(AllowEmptyStrings = true)] [MaxLength(3)]
        public string TipoOrden { get; set; }

        [Required(AllowEmptyStrings = true)] [MaxLength(13)]
        public string NumeroOrden { get; set; }

        [ColumnaDb("anulado_cz")]
        public bool AnuladoCz { get; set; }

        [ColumnaDb("id_sesion")]
        public int? IdSesion  { get; set; }

        public int?             SupraId                     { get; set; }
        public decimal?         TiempoScript                { get; set; }
        public DateTime?        FechaHoraFin                { get; set; }
        public DateTime?        FechaHoraAnu                { get; set; }
        [MaxLength(40)]
        public string           NombreUsuarioAnu            { get; set; }
        [MaxLength(255)]
        public string           TerminalAnu                 { get; set; }

        /// <summary>
        /// OT and Renglones have no initializer and are NotMapped, so they stay null until other
        /// code assigns them.
        /// </summary>
        [NotMapped]
        [ColumnaDb("id_ap10")]
        public OT OT                                        { get; set; }

        [NotMapped]
        public List<RenglonDeComprobanteDeStock> Renglones  { get; set; }

        /// <summary>
        /// Compares the parsed TipoInterno enum values, not the stored strings, together with
        /// NumeroInterno. Id, Numero and every other field are ignored.
        /// </summary>
        public bool Equals(ComprobanteDeStock other)
        {
            return other.CompararCon(o => TipoInterno   == o.TipoInterno &&
                                          NumeroInterno == o.NumeroInterno);
        }
    }
}
