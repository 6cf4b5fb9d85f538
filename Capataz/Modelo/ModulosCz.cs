/*
 * Program modules numbered 0 to 9, each tagged with a three-letter code through
 * DescriptionAttribute.
 */
namespace CAPATAZ.Modelo
{
	using System.ComponentModel;

	public enum ModulosCz
	{
		[Description("CAP")] Capataz = 0,
		[Description("IYD")] Ingenieria = 1,
		[Description("PCP")] Produccion = 2,
		[Description("STK")] Stock = 3,
		[Description("VYC")] VentasCompras = 4,
		[Description("MAN")] Mantenimiento = 5,
		[Description("CAL")] Calidad = 6,
		[Description("UBI")] Ubicaciones = 7,
		[Description("SER")] Servicio = 8,
		[Description("BPM")] Bpm = 9,
		/// <summary>
		/// Uses -1 and an empty code, so the default 0 maps to Capataz and not to this member.
		/// </summary>
		[Description("")] No_Elegido = -1,
	}
}
