namespace CAPATAZ.Modelo.STK.Pesajes {

	using System.ComponentModel;

	/// <summary>
	/// Enumerado para los diferentes modos de lectura, 
	/// regula la acción al leer mas de una vez al mismo peso.
	/// </summary>
	public enum ModosDeLectura:byte {

		/// <summary>
		/// Members number implicitly from 0, so MultipleMinima is 2 and MultipleUltima 6; inserting
		/// a member renumbers the rest.
		/// </summary>
		Ninguna=0,

		Unica,

		/// <summary>
		/// Se admiten múltiples lecturas por peso, se toma el valor mínimo
		/// </summary>
		MultipleMinima,

		/// <summary>
		/// Se admiten múltiples lecturas por peso, se toma el promedio de todas
		/// </summary>
		MultiplePromedio,

		MultipleMaxima,

		/// <summary>
		/// Se admiten múltiples lecturas por peso, se toma la sumatoria
		/// </summary>
		MultipleAcumulada,

		/// <summary>
		/// Se admiten múltiples lecturas por peso, se toma el último valor
		/// </summary>
		MultipleUltima
	}

	public enum TiposCompStk:byte {

		[Description( "RP" )]RemitoDeCompra = 1,
		[Description( "RE" )]RemitoDeVenta = 5
	}

	/// <summary>
	/// Al ser mayores o iguales a1, 
	/// indica que el origen comanda la pesada, es decir que debe usar mediciones de la madre
	/// </summary>
	public enum TiposDeOrigenesDePesaje:byte{

		/// <summary>
		/// Ninguno (0) is the only value below 1, so it is the only origin that does not command
		/// the weighing.
		/// </summary>
		Ninguno=0,

		OrdenDeCompra=1,

		Pedido=11,

		Picking=12
	}

	/// <summary>
	/// Para el campo STKPesadas.TIPO
	/// </summary>
	public enum TiposDePesada:byte {
		Indefinida=0,
		Tara      =1,
		Bruto     =2
	}

	public enum TiposDePesaje:byte{

		/// <summary>
		/// Pesar antes de cargar.
		/// </summary>
		Carga=1,

		/// <summary>
		/// Pesar antes de descargar
		/// </summary>
		Descarga=2
	}

	/// <summary>
	/// Each value is the unit's size in milligrams: Quintales 100,000,000 is 100 kg, and Toneladas
	/// 1,000,000,000 still fits in int.
	/// </summary>
	public enum UnidadesDeMasa				{

		[Description("MGR")]Miligramos=1,

		[Description("GRS")]Gramos=1000,

		[Description("KGS")]Kilogramos=1000000,

		[Description("QUI")]Quintales=100000000,

		[Description("TON")]Toneladas=1000000000
	}
}
