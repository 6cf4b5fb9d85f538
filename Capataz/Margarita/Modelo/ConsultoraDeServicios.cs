/*
 * Organization that serves clients; CanalDeVentas extends it with its current licenses.
 */
using Margarita.Modelo.Base;
using System.Collections.Generic;

namespace Margarita.Modelo
{
    public class ConsultoraDeServicios : OrganizacionBase
    {
		public virtual ICollection<Cliente> ClientesAtendidos { get; set; }
    }
}
