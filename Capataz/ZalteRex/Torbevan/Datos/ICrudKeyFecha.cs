/*
 * Contract for a repository that exposes a date, a Get with no arguments and the full read-only
 * list.
 */
using System;
using System.Collections.Generic;
using ZalteRex.Torbevan.Modelo.Bases;
namespace ZalteRex.Torbevan.Datos
{
	public interface ICrudKeyFecha<T> where T: BaseKeyFecha
	{
		T Get();
		DateTime Fecha { get; }
		IReadOnlyCollection<T> List { get; }
	}
}
