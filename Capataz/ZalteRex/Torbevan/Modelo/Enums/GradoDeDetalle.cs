/*
 * Three levels of detail stored as a byte, from Minimo (0) to Maximo (2).
 */
namespace ZalteRex.Torbevan.Modelo.Enums
{
	public enum GradoDeDetalle : byte { Minimo, Medio, Maximo }
}
