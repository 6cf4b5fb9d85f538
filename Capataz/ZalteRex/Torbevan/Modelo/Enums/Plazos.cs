/*
 * Term lengths stored as a byte, with Ninguno at 0 and the rest numbered 1 to 5.
 */
namespace ZalteRex.Torbevan.Modelo.Enums
{
	public enum Plazos : byte { Ninguno, Anual, Bianual, Trianual, Cuatrianual, Quinquenal }
}
