using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.UBI
{
    public class AjusteUbicacion : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.AjustarUbicacion;
    }

    public class AjusteUbicacionRenglon : RenglonDeComprobanteDeUbi
    {
        public virtual AjusteUbicacion Cabecera { get; set; }

        public override TiposMovUbi Tipo => TiposMovUbi.AjustarUbicacion;

        public override TipoMovStk Sentido => TipoMovStk.Entrada;
    }
}
