namespace CAPATAZ.Modelo.WF {
	using System.Runtime.InteropServices;
	using CAPATAZ.Modelo.Asignacion;
	using CAPATAZ.Modelo.Base;

	/// <summary>
	/// Entidad que puede ser manejada por un workflow.
	/// </summary>
	[ComVisible(false)]
	public interface IWorkFleable<T> : IAsignable<T> where T : EntidadPOCO, IWorkFleable<T> {

		string GetNomTablaVista();

		int Id { get; set; }

		/// <summary>
		/// Estado and EstadoPrevio share the type argument T with the implementing entity.
		/// </summary>
		EstadoWf<T> Estado { get; set; }

		EstadoWf<T> EstadoPrevio { get; set; }
	}
}
