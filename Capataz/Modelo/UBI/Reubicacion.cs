/*
 * A relocation voucher whose only addition is reporting Reubicar as its movement type.
 */
namespace CAPATAZ.Modelo.UBI
{
    public class Reubicacion : ComprobanteDeUbi
    {
        public override TiposMovUbi Tipo => TiposMovUbi.Reubicar;
    }
}
