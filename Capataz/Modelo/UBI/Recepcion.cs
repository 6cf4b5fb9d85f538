/*
 * These two vouchers differ from ComprobanteDeUbi only by the movement type they report: Recibir
 * or RecibirEnDespacho.
 */
namespace CAPATAZ.Modelo.UBI
{
    public class Recepcion : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.Recibir;
    }

    public class RecepcionEnDespacho : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.RecibirEnDespacho;
    }
}
