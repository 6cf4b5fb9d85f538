/*
 * License certificate built internally from a product, key, license type and a read-only
 * collection of flex processes; every value is exposed through get-only or computed properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZalteRex.Torbevan.Modelo;
using CAPATAZ.Infraestructura.Modelo;
using Margarita.Modelo;

namespace CAPATAZ.Modelo.Infraestructura
{
	public sealed partial class CertificadoDeLicencia
	{
		internal CertificadoDeLicencia(Producto producto, LlaveCz llaveCz, TipoDeLicencia tipoDeLicencia, IReadOnlyCollection<ProcesoCz> procesosFlex)
		{
			ProcesosFlex = new HashSet<ProcesoCz>();
			Producto = producto;
			Llave = llaveCz;
			Tipo = tipoDeLicencia;
			ProcesosFlex = procesosFlex;
		}

		/// <summary>
		/// Puestos 1 gives "&lt;product&gt; Monousuario"; Puestos 5 gives "&lt;product&gt; 5
		/// Puestos".
		/// </summary>
		public string Descripcion => $"{Producto.Descripcion} {(Puestos == 1 ? "Monousuario" : $"{Puestos} Puestos")}";
		public Producto Producto { get; }
		public TipoDeLicencia Tipo { get; }
		public Cliente Propietario { get; }
		public LlaveCz Llave { get; }

        /// <summary>
        /// Range only declares 1 to 255 for validators; the byte type itself already caps the value
        /// at 255.
        /// </summary>
        [Range(1, 255)]
		public byte Puestos { get; }
		public DateTime VencimientoDeActualizacion { get; }
		public bool Actualizada => VencimientoDeActualizacion <= DateTime.Today; // vence al día de la al fecha de vigencia
		public VersionSoft Version { get; }
		public IReadOnlyCollection<ProcesoCz> ProcesosFlex { get;}
	}
}
