/*
 * A contact with a required name of up to 60 characters; phone and e-mail are optional and
 * length-limited.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo
{
    public class Contacto : BaseEF
    {
		[Required, MaxLength(60)]
		public string Nombre { get; set; }

		[MaxLength(20)]
		public string Telefono { get; set; }

		[MaxLength(80)]
		public string EMail { get; set; }
    }
}
