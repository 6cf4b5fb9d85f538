/*
 * Contract for audited entities, adding a note plus insert and update times and users; BaseEF
 * implements it.
 */
using System;

namespace Margarita.Modelo.Interfaces
{
	public interface IBaseMargarita : IBaseEF
	{
		string Nota { get; set; }
		DateTime InsertedAt { get; set; }
		string InsertedBy { get; set; }
		DateTime UpdatedAt { get; set; }
		string UpdatedBy { get; set; }
	}
}
