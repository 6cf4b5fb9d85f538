/*
 * Maps one line of a GuiaDeCarga to table dbo.CZAV12 and links it to the RenglonDePedido it refers
 * to and to its PickingRenglonDest records. Its key is the database Id, yet equality uses the
 * guide plus the line number.
 */
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.UBI;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.VYC.Ventas
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table(@"dbo.CZAV12")]
    public class RenglonDeGuiaDeCarga : BaseEntityCzOld, System.IEquatable<RenglonDeGuiaDeCarga>
    {
        #region Propiedades Obligatorias
        [Key]
        [Column(@"id_ren_gc")]
        public int                     Id                { get; set; }
        [Column(@"id_gc")]
        [ForeignKey("GuiaDeCarga")]
        [Browsable(false)]
        public int                     IdGuidaDeCarga    { get; set; }
        [Required]
        public virtual GuiaDeCarga GuiaDeCarga      { get; set; }
        /// <summary>
        /// Range keeps the line number within short's non-negative span, 0 to 32767.
        /// </summary>
        [Column(@"n_renglon")]
        [Range(0, 32767)]
        public short                   Renglon           { get; set; }
        /// <summary>
        /// These three columns form one composite foreign key to RenglonDePedido. Their Column
        /// orders 3, 4 and 5 line them up with that entity's key parts CodigoTalonario,
        /// NumeroPedido and Numero, which sit at orders 0, 1 and 2.
        /// </summary>
        [ForeignKey("RenglonDePedido")]
        [Column(@"talon_ped", Order = 3)]
        [Browsable(false)]
        public int                     CodigoTalonarioPedido    { get; set; }
        [ForeignKey("RenglonDePedido")]
        [Column(@"nro_pedido", Order = 4)]
        [Browsable(false)]
        public string                  NumeroPedido    { get; set; }
        [ForeignKey("RenglonDePedido")]
        [Column(@"n_ren_ped", Order = 5)]
        [Browsable(false)]
        public int                     NumeroRenglonPedido    { get; set; }
        [Required]
        public virtual RenglonDePedido RenglonDePedido { get; set; }
        #endregion

        #region Propiedades Opcionales
        /// <summary>
        /// Defaults to an empty string, so a new line starts with a non-null comment.
        /// </summary>
        [Column(@"comentario")]
        [MaxLength(200)]
        [Required]
        public string                                   Comentario { get; set; } = "";
        public virtual ICollection<PickingRenglonDest>  Pickings    { get; set; }
        #endregion

        #region IEquatable
        /// <summary>
        /// Calls Equals on the GuiaDeCarga navigation property, so the guide must be present on
        /// this line before comparing.
        /// </summary>
        public bool Equals(RenglonDeGuiaDeCarga other) => GuiaDeCarga.Equals(other.GuiaDeCarga) && Renglon == other.Renglon;
        #endregion
    }
}
