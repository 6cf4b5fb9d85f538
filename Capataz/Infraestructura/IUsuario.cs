/*
 * Declares a user entity with identity, contact and domain fields, an optional default company id
 * and a collection of Permiso entries.
 */
namespace CAPATAZ.Infraestructura
{
	using CAPATAZ.Modelo.Infraestructura;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Interfaz para la entidad
	/// </summary>
	[ComVisible(false)]
	public interface IUsuario
	{
		bool DeRed { get; }
		string Email { get; set; }
		int Id { get; set; }
		/// <summary>
		/// Nullable, so callers must handle a missing value.
		/// </summary>
		int? IdEmpresaPredeterminada { get; set; }
		string Nombre { get; set; }
		string NombreCompleto { get; set; }
		string NombreDominio { get; set; }
		string UsuarioDeRed { set; }

		System.Collections.Generic.ICollection<Permiso> Permisos { get; set; }
	}
}
