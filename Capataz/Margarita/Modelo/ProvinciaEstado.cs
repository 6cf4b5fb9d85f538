/*
 * Province or state with a name, a country and a boolean Estado flag; Domicilio refers to it.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo
{
	public class ProvinciaEstado : BaseEF
	{
		[MaxLength(30)]
		public string Nombre { get; set; }

		[MaxLength(20)]
		public string Pais { get; set; }

		public bool Estado { get; set; }
	}
}
