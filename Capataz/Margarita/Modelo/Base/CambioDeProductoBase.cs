/*
 * Abstract base for commercial operations that move a required license to another product;
 * NuevoProducto itself is optional.
 */
using System.ComponentModel.DataAnnotations;
using ZalteRex.Torbevan.Modelo;

namespace Margarita.Modelo.Base
{
    public abstract class CambioDeProductoBase : OperacionComercialBase
    {
		[Required]
		public virtual Licencia Licencia { get; set; }

		public virtual Producto NuevoProducto { get; set; }
    }
}
