namespace CAPATAZ.Modelo.Mensajes {

	/// <summary>
	/// Representa los métodos para asignar destinatarios
	/// </summary>
	public enum UsuariosAsignados {

		/// <summary>
		/// Ninguno is 0, so an unset value means no recipients are assigned.
		/// </summary>
		Ninguno      = 0,

		Todos        = 1,

		SoloAsignados= 2
	}
}
