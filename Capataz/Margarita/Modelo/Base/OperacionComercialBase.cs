/*
 * Dated operation that also records its sales channel, which Licencia reads from the newest one.
 */
namespace Margarita.Modelo.Base
{
    public abstract class OperacionComercialBase : OperacionBase
    {
		public CanalDeVentas CanalDeVentas { get; set; }
    }
}
