/*
 * Contract for a user event in a workflow over entity T. It links the workflow, the state the
 * event leads to and the allowed users, and it carries the condition and post-code text and the
 * toolbar display settings.
 */
namespace CAPATAZ.Modelo.WF {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using CAPATAZ.Modelo.Base;
	using CAPATAZ.Modelo.EventosDelUsuario;

	/// <summary>
	/// Evento de usuario de un workflow.
	/// </summary>
	[ComVisible(false)]
	public interface IEventoWf<T> : IEvento, IHasModifData where T : EntidadPOCO, IWorkFleable<T> {

		bool Activo { get; set; }

		bool Adjuntos { get; set; }

		Bitmap BMP { get; set; }

		string Condicion { get; set; }

		string Descripcion { get; set; }

		ModosDeEdicion EdicionFecha { get; set; }

		ModosDeEdicion EdicionNota { get; set; }

		ModosDeEdicion EdicionUsuario { get; set; }

		EstadoWf<T> EstadoResultante { get; set; }

		/// <summary>
		/// Condicion and PostCodigo each have their own pair of modification date and user name.
		/// </summary>
		DateTime FechaModifCondicion { get; set; }

		DateTime FechaModifPostCodigo { get; set; }

		int Id_eve_wf { get; set; }

		string LetraDeAcceso { get; set; }

		bool LimpiaAsignacion { get; set; }

		string MensajeAlValidar { get; set; }

		string NombreUsuarioModifCondicion { get; set; }

		string NombreUsuarioModifPostCodigo { get; set; }

		short Orden { get; set; }

		bool Personalizado { get; set; }

		string PostCodigo { get; set; }

		TipoDeSeparadorBotonToolBar Separador { get; set; }

		bool SolicitaConfirmacion { get; set; }

		string TeclaDeAcceso { get; set; }

		TiposDeEventosDeWf Tipo { get; set; }

		/// <summary>
		/// Users are typed on the same T, which ties them to this event's entity.
		/// </summary>
		ICollection<UsuarioEventoWf<T>> Usuarios { get; set; }

		WorkFlowCz WorkFlow { get; set; }
	}
}
