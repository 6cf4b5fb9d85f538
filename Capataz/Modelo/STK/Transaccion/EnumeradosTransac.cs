/*
 * A flags enum of the kinds of data that a transaction field can hold. Each member's Description
 * holds a color name, and related members share one, such as the three Artículo bits.
 */
namespace CAPATAZ.Modelo.STK.Transaccion {

	using System;
	using System.ComponentModel;

	/// <summary>
	/// Para el campo Var1.
	/// </summary>
	[Flags]
	public enum Contenido {

		[Description("Black"                 )]Ninguno            =0,

		[Description("SaddleBrown"           )]Depósito           =0x1,

		[Description("DarkGreen"             )]UbicaciónNúmero    =0x4,

		[Description("DarkGreen"             )]UbicaciónNombre    =0x8,

		[Description("OrangeRed"             )]ArtículoCódigo   =0x20,

		[Description("OrangeRed"             )]ArtículoSinónimo =0x40,

		[Description("OrangeRed"             )]ArtículoCódigoBarra=0x80,

		[Description("Goldenrod"             )]PartidaNúmero   =0x200,

		[Description("Goldenrod"             )]PartidaDespacho =0x400,

		[Description("Goldenrod"             )]PartidaFecha   =0x800,

		[Description("Goldenrod"             )]PartidaFechaVenc= 0x1000,

		[Description("DeepSkyBlue"            )]Serie        =0x8000,

		/// <summary>
		/// Members combine by OR: Depósito | Cantidad is 0x1 | 0x20000 = 0x20001.
		/// </summary>
		[Description("Navy"                  )]Cantidad    =0x20000,

		[Description("Navy"                  )]Cantidad2   =0x40000,

		[Description("Fuchsia"               )]Precio    =0x80000
	}
}
