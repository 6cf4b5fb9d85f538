namespace CAPATAZ.Modelo.WF {
	using System.ComponentModel;

	/// <summary>
	/// Define el nivel de uso: No, Si, Obligatorio
	/// </summary>
	public enum ExigenciasDeUso:byte{

		/// <summary>
		/// Values rise with strength, so Siempre (2) exceeds Opcional (1) in numeric comparisons.
		/// </summary>
		Nunca=0,

		Opcional=1,

		Siempre=2
	};

	/// <summary>
	/// Para el campo WFESTADO.INI_TIPO
	/// </summary>
	public enum TiposDeEstadosDeWf {

		[Description("")]   General=0,
		[Description("INI")]Inicial=1,
		[Description("ACT")]Actual =2,
		[Description("ANT")]Anterior=3,
		[Description("FIN")]Final  =4
	}

	/// <summary>
	/// Diferencia qué evento de usuario, y no es necesario conocer su intención original, se puede cambiar
	/// el codigo y la descripción del evento sin que se pierda su significado.
	/// </summary>
	public enum TiposDeEventosDeWf:short {
		General=0,
		Asignacion=1
	}

	/// <summary>
	/// Para campo Barra
	/// </summary>
	public enum TipoDeSeparadorBotonToolBar {

		[Description("")]Ninguno=0,

		[Description("I")]Izquierda=1,

		[Description("D")]Derecha=2
	}
}
