namespace CAPATAZ.Modelo.VYC.Ventas {
	using System.ComponentModel;

	/// <summary>
	/// Sustituyente de los campos de tabla op_nva_guicar.origen
	/// </summary>
	public enum OrigenDeGuiaDeCarga {
		/// <summary>
		/// Pedido is 0, so an unset field reads as Pedido.
		/// </summary>
		[Description("PED")]Pedido=0,
		[Description( "PLE")]PlanDeEntrega=1,
		[Description( "REM")]Remito=2,
		[Description( "FAC")]FacturaRemito=3
	}
}
