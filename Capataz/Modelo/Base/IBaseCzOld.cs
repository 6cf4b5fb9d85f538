/*
 * Contract for one decimal filler field and one string filler field.
 */
namespace CAPATAZ.Modelo.Base
{
    public interface IBaseCzOld
    {
        decimal FillerDecimal { get; set; }
        string FillerString { get; set; }
    }
}
