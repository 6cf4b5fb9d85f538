namespace CAPATAZ.Modelo.STK {
	using System.ComponentModel;

	/// <summary>
	/// Enumerado que especifica los posibles estados de las Muestras
	/// </summary>
	public enum EstadosDeMuestra {
		[Description("Generada")]        Generada   = 0,
		[Description("Conformada")]      Conformada = 1,
		[Description("Tomada")]          Tomada     = 2,
		[Description("Cerrada")]         Cerrada    = 3,
		[Description("Anulada")]         Anulada    = 4
	}

	/// <summary>
	/// Enumerado interno para método de descarga de partida en el movimiento, 
	/// lo completa el propio sistema.
	/// </summary>
	public enum MetodoDescargaPartida : byte {

		/// <summary>
		/// Non-zero members carry a three-letter Description code; Ninguno is 0, the value of a
		/// byte field that was never set.
		/// </summary>
		[Description( "" )]      Ninguno = 0,
		[Description( "MAN" )]      Manual = 1,
		[Description( "NRO" )]       Numero = 2,
		[Description( "FEC" )]        Fecha = 3,
		[Description( "VTO" )]  Vencimiento = 4
	}
}
