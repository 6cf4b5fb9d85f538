/*
 * Dated record of enabling a license, with a required reason of up to 60 characters; the license
 * link itself is not required.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class HabilitacionDeLicencia : OperacionBase
    {
		public virtual Licencia Licencia { get; set; }

		[Required]
		[MaxLength(60)]
		public string Motivo { get; set; }
	}
}
