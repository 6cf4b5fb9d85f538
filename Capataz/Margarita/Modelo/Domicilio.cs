/*
 * Street address with a locality and a linked province/state entity.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo
{
    public class Domicilio : BaseEF
    {
		[MaxLength(60)]
		public string Calle { get; set; } 

		/// <summary>
		/// Stored as short, so street numbers above 32767 do not fit.
		/// </summary>
		public short Numero { get; set; } 

		[MaxLength(50)]
		public string Localidad { get; set; } 

		public virtual ProvinciaEstado ProvinciaEstado { get; set; }
    }
}
