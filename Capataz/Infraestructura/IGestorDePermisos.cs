namespace CAPATAZ.Infraestructura
{
	using CAPATAZ.Modelo.Infraestructura;

	/// <summary>
	/// Interfaz para el gestor de permisos.
	/// </summary>
	public interface IGestorDePermisos
	{
		///<summary>
		/// Chequea si el usuario cuenta con acceso a la empresa especificada.
		///</summary>
		void CheckPermisoEmpresa(int idEmp);
	}
}
