/*
 * One installment of a license, with its number, a required enabling code, a due date and a paid
 * flag; Licencia picks the latest paid one, which sets Llave's expiry.
 */
using Margarita.Modelo.Base;
using System;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo
{
    public class Cuota : BaseEF
    {
		[Required]
		public virtual Licencia Licencia { get; set; } 

		public NumeroDeCuota Numero { get; set; } 

        [Required, MaxLength(80)]
		public string CodigoDeHabilitacion { get; set; } 

		public DateTime Vencimiento { get; set; } 

		public bool Pagada { get; set; }
    }
}
