/*
 * Central license entity that ties a client, a key, a product, a version and a sales channel to
 * its installments and to the separate history of each kind of operation on it. The stored fields
 * describe the license, and the computed properties derive its state from those histories on every
 * access. Update expiry comes from the newest Actualizacion or, if there is none, from the initial
 * purchase. Support expiry, the grace period and the current channel are all built on update
 * expiry. These members need the navigation collections to be loaded, and two of them use First(),
 * which throws on an empty collection.
 */
using Margarita.Modelo.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using ZalteRex.Torbevan.Modelo.Enums;
using Margarita.Modelo.Operaciones;
using ZalteRex.Torbevan.Modelo;

namespace Margarita.Modelo
{
    public class Licencia : BaseEF
	{
		[Required, StringLength(6)]
		public string Numero { get; set; }

		[Required]
		public virtual Cliente Cliente { get; set; }

		public TipoDeLicencia Tipo { get; set; }

		[Required]
		public virtual Llave Llave { get; set; }

		[ForeignKey(nameof(Llave))]
		public int LlaveId { get; set; } // No es necesario este ID. EF lo agrega solo->En realidad si es necesario para que quede bien establecida la Relación 1:1.

		[Required]
		public virtual Producto Producto { get; set; }

		/// <summary>
		/// At least one seat is required; Descripcion prints "Monousuario" for exactly one.
		/// </summary>
		[Range(1, 255)]
		public byte Puestos { get; set; }

		[Required]
		public virtual VersionSoft Version { get; set; }

		public Plazos Plazo { get; set; }
		
		[Required]
		public virtual Compra CompraInicial { get; set; }

		public bool Habilitada { get; set; }

		public bool ConSeguro { get; set; }

		public bool ConDesarrollo { get; set; }

		public bool ConActualizacionDel13Porciento { get; set; }

		[Required]
		public virtual CanalDeVentas CanalDeVentas { get; set; }

		[Required]
		public virtual ICollection<Cuota> Cuotas { get; set; }

        /// <summary>
        /// UltimaOperacionComercial reads only this collection, not the typed collections below.
        /// </summary>
        public virtual ICollection<OperacionComercialBase> OperacionesComerciales { get; set; }

        public virtual ICollection<Actualizacion> Actualizaciones { get; set; }
        public virtual ICollection<Upgrade> Upgrades { get; set; }
        public virtual ICollection<Downgrade> Downgrades { get; set; }
        public virtual ICollection<CambioDeVersion> CambiosDeVersion { get; set; }
        public virtual ICollection<CambioDeLlave> CambiosDeLlave { get; set; }

        public virtual ICollection<InhabilitacionDeLicencia> Inhabilitaciones { get; set; }
        public virtual ICollection<HabilitacionDeLicencia> Habilitaciones { get; set; }

        public virtual ICollection<CompraDeSoporte> ComprasDeSoporte { get; set; }

        /// <summary>
        /// Newest support purchase by Fecha; First() throws InvalidOperationException when
        /// ComprasDeSoporte is empty, so VencimientoDeSoporte needs at least one purchase.
        /// </summary>
        private CompraDeSoporte UtimaCompraSoporte =>
            ComprasDeSoporte
              .OrderByDescending(c => c.Fecha).First();

        /// <summary>
        /// Newest commercial operation by Fecha; an empty collection throws here, and
        /// UltimoCanalDeVentas and CanalDeVentasActual inherit that.
        /// </summary>
        private OperacionComercialBase UltimaOperacionComercial =>
           OperacionesComerciales
                    .OrderByDescending(o => o.Fecha)
                    .First();

        
        /// <summary>
        /// With no Actualizaciones, FirstOrDefault gives null, the ?. carries it through, and ??
        /// falls back to CompraInicial's expiry.
        /// </summary>
        public DateTime VencimientoDeActualizacion =>
            Actualizaciones.OrderByDescending(a => a.Fecha)
                           .FirstOrDefault()?.Vencimiento 
            ?? CompraInicial.Vencimiento;

        /// <summary>
        /// DateTime.Today is midnight and the test uses &gt;=, so the license still counts as
        /// updated on the expiry day itself.
        /// </summary>
        public bool Actualizada => VencimientoDeActualizacion >= DateTime.Today;
               
        /// <summary>
        /// Takes the later of two dates: one month after update expiry, and the newest support
        /// purchase's expiry. For example, if updates expire on the 10th and the last support
        /// purchase expires on the 20th of the same month, the 10th of the next month wins.
        /// </summary>
        public DateTime VencimientoDeSoporte
            => VencimientoDeActualizacion.AddMonths(1) > UtimaCompraSoporte.Vencimiento 
            ? VencimientoDeActualizacion.AddMonths(1) 
            : UtimaCompraSoporte.Vencimiento;


        public bool ConSoporte => VencimientoDeSoporte >= DateTime.Today;

        /// <summary>
        /// Grace lasts one year past update expiry, and the &gt;= below keeps the final day inside
        /// it.
        /// </summary>
        public DateTime FechaDeGraciaActualizacion 
            => VencimientoDeActualizacion.AddYears(1);


        public bool EnPeriodoDeGraciaDeActualizacion 
            => FechaDeGraciaActualizacion >= DateTime.Today;

		/// <summary>
		/// Latest due date among paid installments only; null when none is paid, which Llave
		/// handles with its own fallback.
		/// </summary>
		public virtual Cuota UltimaCuotaPaga =>
			Cuotas.OrderByDescending(c => c.Vencimiento)
				  .FirstOrDefault(c => c.Pagada);

		public CanalDeVentas UltimoCanalDeVentas => UltimaOperacionComercial.CanalDeVentas;

        /// <summary>
        /// Drops the channel once update expiry is more than three months past. Expiry four months
        /// ago gives null; two months ago gives the newest operation's channel.
        /// </summary>
        public CanalDeVentas CanalDeVentasActual =>
            VencimientoDeActualizacion.AddMonths(3) < DateTime.Today ? null : UltimoCanalDeVentas;

        /// <summary>
        /// Puestos 1 gives the product description followed by "Monousuario"; Puestos 5 gives it
        /// followed by "5 Puestos".
        /// </summary>
        public string Descripcion =>
            $"{ Producto.Descripcion} {(Puestos == 1 ? "Monousuario" : $"{Puestos} Puestos")}";
    }
}
