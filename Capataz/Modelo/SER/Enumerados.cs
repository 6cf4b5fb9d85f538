using System.ComponentModel;

namespace CAPATAZ.Modelo.SER {
	/// <summary>
	/// Enumerado que especifica los posibles estados de las OSs
	/// </summary>
	public enum EstadosDeOS {
		/// <summary>
		/// Numbers and descriptions match EstadosDeOM member for member.
		/// </summary>
		[Description("Generada")]        Generada= 0,
		[Description("Lanzada")]         Lanzada  = 1,
		[Description("Cerrada")]         Cerrada   =2,
		[Description("Anulada")]         Anulada  =3
	}
}
