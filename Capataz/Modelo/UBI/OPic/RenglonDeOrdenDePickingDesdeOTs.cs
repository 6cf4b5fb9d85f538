/*
 * Picking-order line built from a work order's planned input, with its own table and a typed link
 * to its order.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.STK;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using CAPATAZ.Modelo.PCP;

namespace CAPATAZ.Modelo.UBI.OPic {
    [ClassInterface(ClassInterfaceType.None)]
    [Table("RenglonesDeOrdenesDePickingDeOTs")]
    public class RenglonDeOrdenDePickingDesdeOTs : RenglonDeOrdenDePicking {
        [Required]
        [JsonIgnore]
        [RotuloId(1)]
        public virtual OrdenDePickingDesdeOTs OrdenDePickingDesdeOTs { get; set; }

        [Required]
        public virtual InsumoPlaneadoDeOT RenglonDeInsumosDeOt { get; set; }

        public override Articulo Articulo {
            // Follows input to article with null-conditional steps, so any missing link returns
            // null.
            get => RenglonDeInsumosDeOt?.Insumo?.Articulo;
        }
    }
}
