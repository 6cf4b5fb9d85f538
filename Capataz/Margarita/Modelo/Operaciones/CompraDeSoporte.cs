/*
 * Support purchase for a license that always lasts one year from Fecha; Licencia compares the
 * newest one's expiry when it works out support expiry.
 */
using Margarita.Modelo.Base;
using ZalteRex.Torbevan.Modelo;
using System;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class CompraDeSoporte : OperacionComercialBase
    {
		[Required]
		public virtual Licencia Licencia { get; set; }

		public virtual Producto ProductoSoporte { get; set; }

		public DateTime Vencimiento => base.Fecha.AddYears(1);
	}
}
