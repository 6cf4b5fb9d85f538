/*
 * Contract for a repository of items looked up by a string code, together with the full read-only
 * list.
 */
using System.Collections.Generic;
using ZalteRex.Torbevan.Modelo.Bases;
namespace ZalteRex.Torbevan.Datos
{
	public interface ICrudKeyCodigo<T> where T: BaseKeyCodigo
	{
		T Get(string codigo);
		IReadOnlyCollection<T> List { get; }
	}
}
