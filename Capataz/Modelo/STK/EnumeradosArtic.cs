namespace CAPATAZ.Modelo.STK {
	
	using System.ComponentModel;

	/// <summary>
	/// Indica si el artículo es utilizado para el sistema de venta o de compras.
	/// </summary>
	public enum PerfilesDeArticulo:byte {
	
		/// <summary>
		/// Ambos is 3, which is Ventas (1) combined with Compras (2), though the enum is not marked
		/// Flags.
		/// </summary>
		[Description("N")]
		Inhabilitado	      =0,

		[Description("V")]
		Ventas          =1,

		[Description("C")]
		Compras      =2,

		[Description("A")]
		Ambos     =3
	}

	public enum TiposDeUnidadDeMedida:byte {

		[Description("")]
		Indefinido,
		/// <summary>
		/// Implicit values run from Longitud as 1 to Superficie as 5; only Indefinido carries a
		/// Description.
		/// </summary>
		Longitud,
		Masa,
		Volumen,
		Tiempo,
		Superficie
	}

	public enum UsoDeEscala:byte {

		/// <summary>
		/// Artículo que no acepta escala.
		/// </summary>
		[Description("N")]
		No,

		/// <summary>
		/// Artículo con el cual se comparan los artículos de escala, debe ser único.
		/// </summary>
		[Description("B")]
		Base,

		/// <summary>
		/// Artículo que acepta y usa escala.
		/// </summary>
		[Description("S")]
		Si
	}
}
