/*
 * Picking-order line built from a sales order line, which it references by a three-part key and
 * from which it takes its article.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.VYC.Ventas;
using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.UBI.OPic {
    [ClassInterface(ClassInterfaceType.None)]
    [Table("RenglonesDeOrdenesDePickingDePedidos")]
    public class RenglonDeOrdenDePickingDesdePedidos : RenglonDeOrdenDePicking {
        [Required]
        [JsonIgnore]
        [RotuloId(1)]
        public virtual OrdenDePickingDesdePedidos OrdenDePickingDesdePedidos { get; set; }
        /// <summary>Código del Talonario del Pedido</summary>
        [Required]
        [ForeignKey(nameof(RenglonDePedido))]
        [Column(Order = 0)]
        [Browsable(false)]
        public int CodigoTalonarioPedido { get; set; }

        /// <summary>Número del Pedido</summary>
        [Required]
        [ForeignKey(nameof(RenglonDePedido))]
        [Column(Order = 1)]
        [Browsable(false)]
        public string NumeroPedido { get; set; }

        /// <summary>Número del Renglón del Pedido</summary>
        [Required]
        [ForeignKey(nameof(RenglonDePedido))]
        [Column(Order = 2)]
        [Browsable(false)]
        public int NumeroRenglonPedido { get; set; }

        [RotuloId(3)]
        public override Articulo Articulo {
            // Returns null when the order line is not set or not loaded.
            get => RenglonDePedido?.Articulo;
        }

        /// <summary>
        /// The three key properties above, in Column Order 0 to 2, form the composite foreign key
        /// to this order line, so their order has to match the order line's key order.
        /// </summary>
        [Required]
        public virtual RenglonDePedido RenglonDePedido { get; set; }
    }
}
