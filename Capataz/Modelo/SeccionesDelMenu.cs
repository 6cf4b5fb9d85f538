/*
 * Menu sections spaced in steps of ten, each with a five-letter code in DescriptionAttribute.
 */
namespace CAPATAZ.Modelo
{
	using System.ComponentModel;

	public enum SeccionesDelMenu
	{
		/// <summary>
		/// Zero, the default value, carries an empty code.
		/// </summary>
		[Description("")] Ninguna = 0,
		[Description("ARCHI")] Archivos = 10,
		[Description("MOVIM")] Movimientos = 20,
		[Description("PROCE")] ProcesosPeriodicos = 30,
		[Description("INFOR")] Informe = 40,
		[Description("CONSU")] Consulta = 50,
		[Description("AYUDA")] Ayuda = 60,
		[Description("APERT")] Apertura = 90,
	}
}
