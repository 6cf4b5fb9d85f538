/*
 * Declares lookups of a single Empresa by id, by name or by database name, a listing of all of
 * them, and a fetch of the last one.
 */
namespace CAPATAZ.Infraestructura
{
	using CAPATAZ.Modelo.Infraestructura;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Interface para el IGestorDeEmpresas
	/// </summary>
	[ComVisible(false)] 
	public interface IGestorDeEmpresas
	{
		Empresa GetEmpresa(int idEmpresa);
		Empresa GetEmpresa(string nombreEmpresa);
		Empresa GetEmpresaFromDbName(string dbName);
		System.Collections.Generic.ICollection<Empresa> GetEmpresas();
		Empresa GetUltimaEmpresa();
	}
}
