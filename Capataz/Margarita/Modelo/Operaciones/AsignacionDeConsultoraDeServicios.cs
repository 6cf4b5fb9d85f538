/*
 * Dated record of assigning a service consultancy to a client; both are required, and no sales
 * channel is kept.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class AsignacionDeConsultoraDeServicios : OperacionBase
    {
        [Required]
        public virtual ConsultoraDeServicios ConsultoraDeServicios { get; set; }

        [Required]
        public virtual Cliente Cliente { get; set; }
    }
}
