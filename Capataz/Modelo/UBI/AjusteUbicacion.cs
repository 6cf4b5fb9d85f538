/*
 * Pairs the location adjustment voucher header with its line type, both tagged AjustarUbicacion;
 * each line moves stock inward as Entrada.
 */
using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class AjusteUbicacion : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.AjustarUbicacion;
    }

    public class AjusteUbicacionRenglon : RenglonDeComprobanteDeUbi
    {
        /// <summary>
        /// Reads and writes go through base.Cabecera, so this typed view and the base property
        /// always hold the same object.
        /// </summary>
        public new virtual AjusteUbicacion Cabecera { get => (AjusteUbicacion)base.Cabecera; set => base.Cabecera = value; }

        public override TiposMovUbi Tipo => TiposMovUbi.AjustarUbicacion;

        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
