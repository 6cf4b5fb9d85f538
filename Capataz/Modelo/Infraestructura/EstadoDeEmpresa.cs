/*
 * Company states stored as a byte, each tagged with a two-letter code through
 * DescriptionAttribute.
 */
namespace CAPATAZ.Modelo.Infraestructura
{
	using System.ComponentModel;

	/// <summary>
	/// Enumeración que indica en estado de la empresa
	/// </summary>
	public enum EstadoDeEmpresa : byte
	{
		[Description("DE")] Desconocido       = 00,
		[Description("NI")] NoIntegrada       = 01,
		[Description("VI")] Convertir        = 02,
		[Description("RI")] Reintegrar        = 03,
		[Description("IN")] Integrada         = 04,
		[Description("RS")] ReleaseSuperior   = 05,
		[Description("VS")] VersionSuperior   = 06,
		/// <summary>
		/// Value 9 follows 6, and 7 and 8 are not defined, so casting them gives unnamed values.
		/// </summary>
		[Description("DI")] Desintegrada      = 09,
	}
}
