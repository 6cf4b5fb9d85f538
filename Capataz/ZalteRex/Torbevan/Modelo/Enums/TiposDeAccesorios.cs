/*
 * Accessory kinds stored as a byte, valued 0 to 7 in declaration order.
 */
namespace ZalteRex.Torbevan.Modelo.Enums
{
	public enum TiposDeAccesorios : byte
	{
		VencimientoInicial, Extensión, Actualización, ActualizaciónCaída, SoporteSinVersiones,
		VersionActualConInstalacion, ConvenioDeReposicion, ExtensiónPerpetua
	}
}
