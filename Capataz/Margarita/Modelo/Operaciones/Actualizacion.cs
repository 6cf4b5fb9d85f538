/*
 * Update purchase for a license: it expires Fecha plus Plazo years, and Licencia uses the newest
 * one to get update expiry.
 */
using Margarita.Modelo.Base;
using ZalteRex.Torbevan.Modelo.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class Actualizacion : OperacionComercialBase
    {
		[Required]
		public virtual Licencia Licencia { get; set; }

		/// <summary>
		/// Plazo's numeric value is used as a year count, so a value of 2 adds two years.
		/// </summary>
		public DateTime Vencimiento => Fecha.AddYears((int)Plazo);

		public Plazos Plazo { get; set; }

		public bool EsExtension { get; set; }
	}
}
