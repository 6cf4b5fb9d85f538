/*
 * Contract states stored as a byte, numbered 0 to 3 in declaration order.
 */
namespace ZalteRex.Torbevan.Modelo.Enums
{
	public enum EstadoContrato : byte
	{
		Actualizado, VencidoHaceMenosDe1Año, VencidoHaceMásDe1Año,
		PioneroActualizado
	}
}
