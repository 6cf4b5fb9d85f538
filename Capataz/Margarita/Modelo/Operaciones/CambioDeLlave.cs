/*
 * Dated record of a license moving to a new key; both the license and the new key are required.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class CambioDeLlave : OperacionBase
    {
        [Required]
        public virtual Licencia Licencia { get; set; }

        [Required]
        public virtual Llave NuevaLlave { get; set; }
    }
}
