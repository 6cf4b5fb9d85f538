/*
 * Purchase of a product by a client, for a number of seats and a key type. It expires Fecha plus
 * Plazo in years, with an annual term by default. Licencia falls back to this expiry when it has
 * no updates.
 */
using Margarita.Modelo.Base;
using ZalteRex.Torbevan.Modelo.Enums;
using System;
using ZalteRex.Torbevan.Modelo;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class Compra : OperacionComercialBase
    {
		[Required]
		public virtual Cliente Cliente { get; set; }

		[Required]
		public virtual Producto Producto { get; set; }
		[Range(1, 255)]
		public byte Puestos { get; set; }

		public TipoDeLlave TipoDeLlave { get; set; }

		public DateTime Vencimiento => Fecha.AddYears((int)Plazo);

		public Plazos Plazo { get; set; } = Plazos.Anual;
	}
}
