using System.ComponentModel;

namespace CAPATAZ.Modelo.MAN {
	/// <summary>
	/// Enumerado que especifica los posibles estados de las OMs
	/// </summary>
	public enum EstadosDeOM {
		/// <summary>
		/// Numbering differs from EstadosOT, where Anulada is 3 and Cerrada 4.
		/// </summary>
		[Description("Generada")]        Generada= 0,
		[Description("Lanzada")]          Lanzada  = 1,
		[Description("Cerrada")]         Cerrada   =2,
		[Description("Anulada")]         Anulada  =3
	}
}
