/*
 * Fields shared by organizations (clients, service consultancies and, through those, sales
 * channels): a required legal name and tax id, optional trade name, code, phone, address and a
 * contacts list.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Margarita.Modelo.Base
{
	public abstract class OrganizacionBase : BaseEF 
	{
		[MaxLength(60), Required]
		public string RazonSocial { get; set; }

		[MaxLength(40)]
		public string NombreComercial { get; set; }

		[MaxLength(6)]
		public string GodigoTg { get; set; }

		[MaxLength(13), Required]
		public string Cuit { get; set; }

		[MaxLength(40)]
		public string Telefono { get; set; }

		public virtual Domicilio Domicilio { get; set; }

		public virtual ICollection<Contacto> Contactos { get; set; }
	}
}
