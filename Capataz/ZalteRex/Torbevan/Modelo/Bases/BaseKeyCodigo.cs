/*
 * Abstract base for entities keyed by a short string code, where derived classes supply the
 * description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalteRex.Torbevan.Modelo.Bases
{
	public abstract class BaseKeyCodigo
	{
		protected BaseKeyCodigo(String codigo) { Codigo = codigo; }
		[Key, Column(Order = 0), StringLength(8)]
		public String Codigo { get; }
		[StringLength(100)]
		public abstract String Descripcion { get; }
		public override String ToString()
		{
			// A blank code shows only the description, or an empty string if the description is
			// null.
			if (String.IsNullOrWhiteSpace(Codigo))
				return Descripcion ?? "";
			else
				return Descripcion + " (" + Codigo + ")";
		}
	}
}
