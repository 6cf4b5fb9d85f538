/*
 * Types of sales document series, each tagged with a three-letter Description code. Multiproposito
 * has value zero and an empty code.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.VYC {
	/// <summary>
	/// Para el campo VYC_TALONARIOS.TIPO
	/// </summary>
	public enum TiposDeTalonariosDeVenta {

		[Description("")]Multiproposito=0,

		[System.ComponentModel.Description("FAC")]Factura     =1,

		[System.ComponentModel.Description("CRE")]NotaDeCredito= 2,

		[System.ComponentModel.Description("DEB")]NotaDeDebito =3,

		[System.ComponentModel.Description("REC")]Recibo      =4,

		[System.ComponentModel.Description("COT")]Cotizacion  =5,

		[System.ComponentModel.Description("PED")]Pedido      =6,

		[System.ComponentModel.Description("REM")]Remito      =7,

		/// <summary>
		/// Values run without gaps from 0 to 8, so Devolucion is the largest.
		/// </summary>
		[Description( "DEV")]  Devolucion  =8
	}
}
