/*
 * Tests of the licence model, built by hand in memory and checked through its derived properties.
 * NuevaLicencia assembles a licence with an initial purchase, optional updates and empty support
 * purchases and instalments. Each test then adds what it needs and reads the computed expiries,
 * the flags, the sales channels and the description. All dates are relative to today, so the
 * expectations hold on any run day. The last test checks operation expiry arithmetic and the
 * ordering of VersionSoft values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Margarita.Modelo;
using Margarita.Modelo.Base;
using Margarita.Modelo.Operaciones;
using Xunit;
using ZalteRex.Torbevan.Modelo.Enums;
using ZalteRex.Torbevan.Negocio;

namespace Capataz.Tests
{
	public class LicenciasTests
	{
		static readonly DateTime Hoy = DateTime.Today;

		/// <summary>
		/// Builds a single-seat, enabled licence for product CZEMP, with its initial purchase made
		/// through a fixed channel. The support purchase and instalment lists start empty, so
		/// callers can add to them.
		/// </summary>
		static Licencia NuevaLicencia(DateTime compra, Plazos plazo, params Actualizacion[] actualizaciones)
		{
			var canal = new CanalDeVentas { RazonSocial = "Canal" };
			var licencia = new Licencia
			{
				Producto = GestorProductos.GetProducto("CZEMP"),
				Puestos = 1,
				CompraInicial = new Compra { Fecha = compra, Plazo = plazo, CanalDeVentas = canal },
				Actualizaciones = actualizaciones.ToList(),
				ComprasDeSoporte = new List<CompraDeSoporte>(),
				Cuotas = new List<Cuota>(),
				Habilitada = true,
			};
			// OperacionesComerciales is filled by hand. It holds the initial purchase first, then
			// the updates in the order they were passed.
			licencia.OperacionesComerciales = actualizaciones.Prepend<OperacionComercialBase>(licencia.CompraInicial).ToList();
			return licencia;
		}

		[Fact]
		public void Estado_de_una_licencia_actualizada()
		{
			var canalNuevo = new CanalDeVentas { RazonSocial = "Otro canal" };
			var licencia = NuevaLicencia(Hoy.AddYears(-3), Plazos.Anual,
				new Actualizacion { Fecha = Hoy.AddYears(-2), Plazo = Plazos.Anual },
				new Actualizacion { Fecha = Hoy.AddMonths(-6), Plazo = Plazos.Bianual, CanalDeVentas = canalNuevo });
			licencia.ComprasDeSoporte.Add(new CompraDeSoporte { Fecha = Hoy.AddMonths(-1), CanalDeVentas = canalNuevo });
			licencia.Cuotas.Add(new Cuota { Vencimiento = Hoy.AddMonths(1), Pagada = true });
			licencia.Cuotas.Add(new Cuota { Vencimiento = Hoy.AddMonths(2), Pagada = false });

			// The last update is six months ago and biannual, so it expires at -6 + 24 = +18
			// months.
			Assert.Equal(Hoy.AddMonths(18), licencia.VencimientoDeActualizacion);
			Assert.True(licencia.Actualizada);
			// Support is expected one month past the update expiry, later than the support
			// purchase alone would give (-1 + 12 = +11).
			Assert.Equal(Hoy.AddMonths(19), licencia.VencimientoDeSoporte);
			Assert.True(licencia.ConSoporte);
			// The grace period runs one year past the update expiry: 18 + 12 = 30 months.
			Assert.Equal(Hoy.AddMonths(30), licencia.FechaDeGraciaActualizacion);
			Assert.True(licencia.EnPeriodoDeGraciaDeActualizacion);
			Assert.Equal(Hoy.AddMonths(1), licencia.UltimaCuotaPaga.Vencimiento);
			Assert.Same(canalNuevo, licencia.UltimoCanalDeVentas);
			Assert.Same(canalNuevo, licencia.CanalDeVentasActual);
			Assert.Equal("Empresarial Plus Monousuario", licencia.Descripcion);
			licencia.Puestos = 3;
			Assert.Equal("Empresarial Plus 3 Puestos", licencia.Descripcion);
		}

		[Fact]
		public void Licencia_vencida_en_periodo_de_gracia_y_fuera_de_el()
		{
			var enGracia = NuevaLicencia(Hoy.AddMonths(-16), Plazos.Anual);
			enGracia.ComprasDeSoporte.Add(new CompraDeSoporte { Fecha = Hoy.AddMonths(-11) });

			// No updates, so the annual initial purchase sets the expiry: -16 + 12 = -4 months.
			// That is past, but still inside the one-year grace period, which ends at +8.
			Assert.Equal(Hoy.AddMonths(-4), enGracia.VencimientoDeActualizacion);
			Assert.False(enGracia.Actualizada);
			Assert.True(enGracia.EnPeriodoDeGraciaDeActualizacion);
			// An annual support purchase made 11 months ago reaches +1 month.
			Assert.Equal(Hoy.AddMonths(1), enGracia.VencimientoDeSoporte);
			Assert.True(enGracia.ConSoporte);
			// An expired licence has no current channel. The last channel still comes from the
			// initial purchase made in NuevaLicencia.
			Assert.Null(enGracia.CanalDeVentasActual);
			Assert.NotNull(enGracia.UltimoCanalDeVentas);
			Assert.Null(enGracia.UltimaCuotaPaga);

			var sinGracia = NuevaLicencia(Hoy.AddMonths(-37), Plazos.Bianual);
			sinGracia.ComprasDeSoporte.Add(new CompraDeSoporte { Fecha = Hoy.AddMonths(-30) });
			// A biannual purchase 37 months ago expired at -13 months, so the grace period ended
			// at -1. Support bought 30 months ago ended at -18.
			Assert.False(sinGracia.EnPeriodoDeGraciaDeActualizacion);
			Assert.False(sinGracia.ConSoporte);

			var casiVencida = NuevaLicencia(Hoy.AddYears(-1), Plazos.Anual);
			// Bought exactly one year ago, it expires today, and the expiry day still counts as
			// updated.
			Assert.True(casiVencida.Actualizada);
		}

		[Fact]
		public void Llave_version_y_vencimientos_de_las_operaciones()
		{
			var licencia = NuevaLicencia(Hoy.AddYears(-1), Plazos.Anual);
			var llave = new Llave { Numero = "12345", Licencia = licencia };
			// With no paid instalment, the key reports 2000-01-01 as its expiry.
			Assert.Equal(new DateTime(2000, 1, 1), llave.Vencimiento);
			licencia.Cuotas.Add(new Cuota { Vencimiento = Hoy.AddMonths(-1), Pagada = true });
			licencia.Cuotas.Add(new Cuota { Vencimiento = Hoy.AddMonths(2), Pagada = true });
			// The key follows the latest due date among paid instalments: +2 months, not -1.
			Assert.Equal(Hoy.AddMonths(2), llave.Vencimiento);
			Assert.True(llave.Habilitada);
			licencia.Habilitada = false;
			Assert.False(llave.Habilitada);
			// A key with no licence is reported as not enabled.
			Assert.False(new Llave().Habilitada);

			var fecha = new DateTime(2020, 2, 29);
			// AddYears moves 29 February to 28 February, and an operation with no Plazo set lasts
			// one year.
			Assert.Equal(new DateTime(2021, 2, 28), new Compra { Fecha = fecha }.Vencimiento);
			Assert.Equal(new DateTime(2023, 2, 28), new Compra { Fecha = fecha, Plazo = Plazos.Trianual }.Vencimiento);
			Assert.Equal(new DateTime(2025, 2, 28), new Actualizacion { Fecha = fecha, Plazo = Plazos.Quinquenal }.Vencimiento);
			Assert.Equal(new DateTime(2021, 2, 28), new CompraDeSoporte { Fecha = fecha }.Vencimiento);

			var versiones = new List<VersionSoft> { new VersionSoft(9, 2), new VersionSoft(10, 1), new VersionSoft(9, 3) };
			versiones.Sort();
			// Sorting compares major and then minor numerically, so 10.01 comes after 9.03.
			// ToString pads the minor number to two digits.
			Assert.Equal(new[] { "9.02", "9.03", "10.01" }, versiones.Select(v => v.ToString()));
			Assert.Equal(0, new VersionSoft(9, 2).CompareTo(new VersionSoft(9, 2)));
		}
	}
}
