using System.ComponentModel;

namespace CAPATAZ.Modelo.UBI {

	/// <summary>
	/// Enumerado para indicar el tipo de movimiento ubicación
	/// </summary>
	public enum TiposMovUbi:short {

		/// <summary>
		/// Inbound types use 1 to 4, outbound 10 to 14, adjustments 90 and 99; the adapter types -1
		/// and -2 equal AreasDeUbicaciones.Recepcion and Despacho.
		/// </summary>
		[Description("REC")]		Recibir = 1,

		[Description("EST")]		Estibar = 2,

		[Description("RYE")]		EstibarIngreso=3,

		/// <summary>
		/// Permite recibir directamente en despacho.
		/// </summary>
		[Description("RAD")]		RecibirEnDespacho=4,

		[Description("REU")]		Reubicar = 10,

		[Description("PIC")]		Recolectar = 11,

		[Description("DES")]		Despachar = 12,

		[Description("RYD")]		RecolectarEgreso=13,

		[Description("DDR")]		DespacharDesdeRecepcion = 14,

		[Description("AJU")]		AjustarUbicacion = 90,

		[Description("AJS")]		AjustarStock = 99,

		/// <summary>
		/// Identifica el mov de ubicación del adaptador que corresponde a la recepción.
		/// </summary>
		[Description("ARE")]		HaciaRecepcion =-1,

		/// <summary>
		/// Identifica el mov de ubicación del adaptador que corresponde al despacho.
		/// </summary>
		[Description("ADE")]		HaciaDespacho  =-2
	}
}
