/*
 * Protection key tied to a client and, one-to-one, to a license; its expiry and enabled state come
 * from that license, with fallbacks when the link is missing.
 */
using Margarita.Modelo.Base;
using System;
using System.ComponentModel.DataAnnotations;
using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Enums;
using Margarita.Modelo.Operaciones;

namespace Margarita.Modelo
{
    public class Llave : BaseEF
    {
		[MaxLength(10)]
		public string Numero { get; set; }

		public TipoDeLlave Tipo { get; set; }

		public virtual Cliente Cliente { get; set; }

		public virtual Licencia Licencia { get; set; }

		/// <summary>
		/// With no license or no paid installment, the ?? chain gives a fixed date in the past.
		/// </summary>
		public DateTime Vencimiento => 
			Licencia?.UltimaCuotaPaga?.Vencimiento ?? new DateTime(2000, 1, 1);

		public bool Habilitada => Licencia?.Habilitada ?? false;
    }
}
