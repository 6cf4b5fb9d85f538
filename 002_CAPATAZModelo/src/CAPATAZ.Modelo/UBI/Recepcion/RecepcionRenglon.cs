using CAPATAZ.Modelo.STK;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.UBI
{
    public class RecepcionRenglon : RenglonDeComprobanteDeUbi
    {
        public virtual Recepcion Cabecera { get; set; }

        public override TiposMovUbi Tipo => TiposMovUbi.Recibir;
        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
