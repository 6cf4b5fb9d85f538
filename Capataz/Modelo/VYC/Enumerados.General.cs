using System.ComponentModel;

namespace CAPATAZ.Modelo.VYC {
	/// <summary>
	/// Para campo op_nva_umevta.usaen
	/// </summary>
	public enum TipoUmeSeleccionada:byte {

		[Description("")]Ninguno =0,

		/// <summary>
		/// Stock maps to P, not S; Ventas and Compras use V and C, as in PerfilesDeArticulo.
		/// </summary>
		[Description("P")]Stock  = 1,

		[Description("V")]Ventas =2,

		[Description("C")]Compras= 3
	}

	/// <summary>
	/// Para los campos op_pue_vehioculoT.tipo y vyc_comprobantes.tipovehiculo
	/// </summary>
	public enum TiposDeVehiculo:byte {

		Otro			 =0,

		Chasis			=1,

		Acoplado		=2,
		
		ChasisConAcoplado=3
	}
}
