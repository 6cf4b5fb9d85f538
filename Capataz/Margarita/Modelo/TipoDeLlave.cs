/*
 * Key kinds stored as a byte: Fisica is 0, Virtual 1, Cloud 2.
 */
namespace Margarita.Modelo
{
	public enum TipoDeLlave : byte
	{
		Fisica, Virtual, Cloud
	}
}
