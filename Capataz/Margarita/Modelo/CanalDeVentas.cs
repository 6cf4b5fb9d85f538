/*
 * A sales channel is a service consultancy that also holds a collection of its current licenses.
 */
using System.Collections.Generic;

namespace Margarita.Modelo
{
    public class CanalDeVentas : ConsultoraDeServicios
    {
		public virtual ICollection<Licencia> LicenciasVigentes { get; set; }
    }
}
