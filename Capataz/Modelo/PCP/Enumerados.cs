namespace CAPATAZ.Modelo.PCP {

	using System.ComponentModel;

	/// <summary>
	/// Enumerado que especifica los posibles estados de las OTs.
	/// </summary>
	public enum EstadosOT {
		[Description( "G" )]     Generada= 0,
		[Description( "I" )]   Reservada= 1,
		[Description( "F" )]      Lanzada = 2,
		[Description( "A" )]      Anulada = 3,
		[Description( "C" )]      Cerrada = 4
	}
}
