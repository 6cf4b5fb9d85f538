/*
 * Dated record of paying one installment of a license; both the license and the paid installment
 * are required.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class PagoDeCuota : OperacionBase
    {
		[Required]
		public virtual Licencia Licencia { get; set; }

        [Required]
        public virtual Cuota CuotaPagada { get; set; }
    }
}
