/*
 * Capture settings bound to a STK.Deposito, exposing the depot-typed capture.
 */
namespace CAPATAZ.Modelo.DAQ
{
    public interface IConfigDeCapturaEnDeposito : IConfigDeCaptura
    {
        ICapturaEnDeposito CapturaEnDep { get; }
        STK.Deposito Deposito { get; set; }
    }
}
