namespace CAPATAZ.Modelo.STK {
	
	using System.ComponentModel;

	/// <summary>
	/// Values are grouped by document family: 1 to 9 internal, 20s purchase remittances, 30s
	/// purchase invoices and notes, 40s sales remittances, 50s sales invoices and notes.
	/// Description holds a two-letter code.
	/// </summary>
	public enum TipoInternoMovStk:byte {

		[Description("")]
		Indeterminado		          =0,

		/// <summary>
		/// Entrada and Salida use the codes VE and VS, not the E and S of TipoMovStk.
		/// </summary>
		[Description("VE")]
		Entrada		              =1,

		[Description("VS")]
		Salida		               =2,

		[Description("TI")]
		Transferecia	           =3,

		[Description("AR")]
		Armado			         =5,

		[Description("AJ")]
		Ajuste				   =9,

		[Description("RP")]
		RemitoDeCompra	      =20,

		[Description("DS")]
		DevolucionRemDeCompras=21,

		[Description("FS")]
		FacturaDeCompras	  =30,

		[Description("CP")]
		NotaCredDeCompras      =31,

		[Description("DP")]
		NotaDebDeCompras      =32,

		[Description("RE")]
		RemitoDeVenta		   =40,

		[Description("DR")]
		DevolucionRemDeVenta   =41,

		[Description("FR")]
		FacturaDeVenta	      =50,

		[Description("CC")]
		NotaCredDeVenta        =51,

		[Description("DC")]
		NotaDebDeVenta        =52,

		[Description("UB")]
		IntraDeposito			=90

	}

	/// <summary>
	/// Indica la naturaleza del movimiento, si mueve stock hacia adentro(E)
	/// o si mueve al exterior(S), o si ajusta el inventario.
	/// </summary>
	/// <remarks>De este campo depende el signo de la cantidad.</remarks>
	public enum TipoMovStk :short {

		/// <summary>
		/// El movimiento no mueve stock.
		/// </summary>
		[System.ComponentModel.Description("")]
		Ninguno =0,

		/// <summary>
		/// El movimiento tiene como efecto incrementar el stock.
		/// </summary>
		[System.ComponentModel.Description("E")]
		Entrada=1,

		/// <summary>
		/// El movimiento tiene como efecto disminuir el stock.
		/// </summary>
		[System.ComponentModel.Description("S")]
		Salida=-1,

		/// <summary>
		/// El movimiento puede disminuir o incrementar el stock.
		/// </summary>
		[System.ComponentModel.Description("A")]
		Ajuste=9,

		/// <summary>
		/// El movimiento mueve stock, pero no cambia el valor del stock global.
		/// </summary>
		[System.ComponentModel.Description("T")]
		Transferencia= 11
	}
}
