/*
 * License kinds stored as a byte, numbered from 0 in declaration order.
 */
namespace Margarita.Modelo
{
	public enum TipoDeLicencia : byte
	{
		Provisioria, Definitiva, Alquiler, Leasing, KitComercial, Demo
	}
}
