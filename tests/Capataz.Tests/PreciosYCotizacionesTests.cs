/*
 * Tests of the pricing, quote and product catalogue code, run against price tables in force on 1
 * August 2021. GestorListasDePrecios, GestorCotizaciones and GestorPrecios each take a date and
 * use the latest tables dated on or before it. The expectations are written as formulas over the
 * base price and the extra-seat price, so each assertion shows how the value is built. Other tests
 * cover the product catalogue and its combinations, the processes each edition enables, the
 * free-seat rules, and the choice of table by date.
 */
using System;
using System.Linq;
using CAPATAZ.Modelo.Infraestructura;
using Xunit;
using ZalteRex.Torbevan.Datos;
using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Cotizaciones;
using ZalteRex.Torbevan.Modelo.Enums;
using ZalteRex.Torbevan.Negocio;

namespace Capataz.Tests
{
	public class PreciosYCotizacionesTests
	{
		/// <summary>
		/// A date between table changes, so the tables dated 1 July 2021 apply.
		/// </summary>
		static readonly DateTime Agosto2021 = new DateTime(2021, 8, 1);
		const decimal PrecioBase202107 = 340846m;
		/// <summary>
		/// One extra seat costs 18% of the base price: 340846 × 0.18 = 61352.28.
		/// </summary>
		const decimal PuestoPlus202107 = PrecioBase202107 * 0.18m;

		static Producto Edicion(string codigo) => GestorProductos.GetProducto(codigo);

		/// <summary>
		/// Subtotal rows repeat amounts already counted, so they are left out when adding up a
		/// quote.
		/// </summary>
		static decimal SumaSinSubTotales(Cotizacion c) =>
			c.Renglones.Where(r => r.Tipo != TiposRenglonesCotiz.SubTotal).Sum(r => r.Importe);

		[Fact]
		public void ListaDePrecios_del_dia_con_productos_accesorios_upgrades_y_extras()
		{
			var lista = new GestorListasDePrecios(Agosto2021).GetListaDePrecios();

			// The list carries the date of the table in force, not the date requested.
			Assert.Equal(new DateTime(2021, 7, 1), lista.Fecha);
			Assert.Equal(GestorProductos.GetProductos().Count(p => !p.EsCombinacion), lista.LineasProductos.Count);
			Assert.DoesNotContain(lista.LineasProductos, r => r.Producto.EsCombinacion);

			var emp = lista.LineasProductos.Single(r => r.Producto.Codigo == "CZEMP");
			Assert.Equal(PrecioBase202107, emp.Mono);
			// Two seats cost 1.65 times the single-user price, and three seats cost 1.35 times
			// that: 562395.9, then 759234.465.
			Assert.Equal(PrecioBase202107 * 1.65m, emp.Multi02P);
			Assert.Equal(PrecioBase202107 * 1.65m * 1.35m, emp.Multi03P);
			// Ten seats are three seats plus five paid extra seats.
			Assert.Equal(emp.Multi03P + 5 * PuestoPlus202107, emp.Multi10P);
			Assert.Equal(PuestoPlus202107, emp.Puesto);
			// A pack of five seats is priced as four seats.
			Assert.Equal(4 * PuestoPlus202107, emp.Pack5P);
			// An upgrade from one seat to two is the price difference plus 25%. From one seat to
			// three it is the difference plus 12.5%.
			Assert.Equal((emp.Multi02P - emp.Mono) * 1.25m, emp.Upg1a2P);
			Assert.Equal((emp.Multi03P - emp.Mono) * 1.125m, emp.Upg1a3P);

			Assert.Equal(28, lista.LineasAccesorios.Count);
			var cea3a = lista.LineasAccesorios.Single(r => r.Accesorio.Codigo == "CEA3A");
			Assert.Equal(50m, cea3a.Porcentaje);
			Assert.Equal(60m, cea3a.CostoContratacionAñoAño);
			// The annual cost is the percentage spread over three years: 50 / 3 ≈ 16.6667.
			Assert.Equal(Math.Round(50m / 3, 4), Math.Round(cea3a.CostoAnual, 4));
			// The saving is the gap between 60 and 50, taken as a share of 60: about 16.67%.
			Assert.Equal(Math.Round(10m / 60 * 100, 4), Math.Round(cea3a.PorcentajeAhorro, 4));

			Assert.Equal(new[] { "Cddhh", "CUGPS" }, lista.Upgrades.Select(u => u.Codigo));
			Assert.Equal(3850m, lista.Extras.Single(e => e.Codigo == "CLLPR").Precio.Precio);
			// The stock extra is the base price scaled by 375/51759, compared to two decimals.
			Assert.Equal(Math.Round(PrecioBase202107 * 375 / 51759, 2), Math.Round(lista.Extras.Single(e => e.Codigo == "CZSTK").Precio.Precio, 2));
		}

		[Fact]
		public void Cotizacion_nueva_de_una_combinacion_suma_sus_renglones_en_el_total()
		{
			var pc = new ProductoCotizable { Industrias = true, Calidad = true, Ubicaciones = true, Puestos = 7, Años = 3 };

			var cotiz = new GestorCotizaciones(Agosto2021).GetCotizacionNuevo(pc, GradoDeDetalle.Maximo);

			// Choosing Industrias, Calidad and Ubicaciones picks the combined product CZICU. Its
			// parts then appear as separate product rows.
			Assert.Equal("CZICU", cotiz.Producto.Codigo);
			Assert.Equal(new DateTime(2021, 7, 1), cotiz.Fecha);
			Assert.Equal(new[] { "CZIND", "CZCAL", "CZUBI" }, cotiz.Renglones.Where(r => r.Tipo == TiposRenglonesCotiz.Producto).Select(r => r.Codigo));
			Assert.Contains(cotiz.Renglones, r => r.Codigo == "CLLPR");
			Assert.Contains(cotiz.Renglones, r => r.Codigo == "CZAA3");
			Assert.Equal(2, cotiz.Renglones.Count(r => r.Tipo == TiposRenglonesCotiz.SubTotal));
			// The total equals the sum of all rows except the subtotals.
			Assert.Equal(SumaSinSubTotales(cotiz), cotiz.Total);
			Assert.Contains("Industrias con Calidad/Ubicaciones Plus (CZICU) 7P Trianual", cotiz.Descripcion);
			Assert.Contains("TOTAL:", cotiz.Descripcion);
		}

		[Fact]
		public void Cada_grado_de_detalle_muestra_otros_renglones_con_el_mismo_total()
		{
			var gestor = new GestorCotizaciones(Agosto2021);
			var producto = Edicion("CZICU");
			var maximo = gestor.GetCotizacionNuevo(producto, 7, Plazos.Trianual, GradoDeDetalle.Maximo);
			var medio = gestor.GetCotizacionNuevo(producto, 7, Plazos.Trianual, GradoDeDetalle.Medio);
			var minimo = gestor.GetCotizacionNuevo(producto, 7, Plazos.Trianual, GradoDeDetalle.Minimo);

			// Only the maximum detail level lists the free seats by volume and by joint purchase
			// as rows of their own. The medium level shows two joint-purchase discount rows
			// instead.
			Assert.Contains(maximo.Renglones, r => r.Tipo == TiposRenglonesCotiz.PuestosGratisPorVolumen);
			Assert.Contains(maximo.Renglones, r => r.Tipo == TiposRenglonesCotiz.PuestosGratisPorCompraConjunta);
			Assert.DoesNotContain(medio.Renglones, r => r.Tipo == TiposRenglonesCotiz.PuestosGratisPorVolumen);
			Assert.Equal(2, medio.Renglones.Count(r => r.Tipo == TiposRenglonesCotiz.DescuentoPorCompraConjunta));
			// The minimum level keeps only the products, the extra, the accessory and the two
			// subtotals.
			Assert.Equal(new[] { TiposRenglonesCotiz.Producto, TiposRenglonesCotiz.Producto, TiposRenglonesCotiz.Producto, TiposRenglonesCotiz.SubTotal,
				TiposRenglonesCotiz.Extra, TiposRenglonesCotiz.SubTotal, TiposRenglonesCotiz.Accesorio }, minimo.Renglones.Select(r => r.Tipo).ToArray());
			// All three levels price the same sale. Their totals may differ by up to 2.
			Assert.InRange(medio.Total - maximo.Total, -2, 2);
			Assert.InRange(minimo.Total - maximo.Total, -2, 2);

			// A detail level outside the enum throws ArgumentOutOfRangeException.
			Assert.Throws<ArgumentOutOfRangeException>(() => gestor.GetCotizacionNuevo(producto, 7, Plazos.Trianual, (GradoDeDetalle)9));
		}

		[Fact]
		public void Cotizacion_nueva_de_un_año_no_cobra_el_vencimiento_inicial_y_la_de_una_edicion_que_no_existe_es_null()
		{
			var gestor = new GestorCotizaciones(Agosto2021);

			var unAño = gestor.GetCotizacionNuevo(Edicion("CZEMP"), 1, Plazos.Anual, GradoDeDetalle.Maximo);
			// A one-year sale has no accessory row, so the total is the single-user price plus the
			// 3850 extra.
			Assert.Equal(new[] { TiposRenglonesCotiz.Producto, TiposRenglonesCotiz.SubTotal, TiposRenglonesCotiz.Extra }, unAño.Renglones.Select(r => r.Tipo).ToArray());
			Assert.Equal(PrecioBase202107 + 3850m, unAño.Total);

			// A combination with no matching product yields null, not an empty quote.
			Assert.Null(gestor.GetCotizacionNuevo(new ProductoCotizable { Comercios = true, Bpm = true }, GradoDeDetalle.Maximo));
		}

		[Theory]
		[InlineData(EstadoContrato.Actualizado, "CEA3A", 60)]
		[InlineData(EstadoContrato.VencidoHaceMenosDe1Año, "CAV3D", 120)]
		[InlineData(EstadoContrato.VencidoHaceMásDe1Año, "CAV3E", 195)]
		[InlineData(EstadoContrato.PioneroActualizado, "CEACD", 39)]
		public void Actualizacion_segun_el_estado_del_contrato(EstadoContrato estado, string primerAccesorio, decimal porcentaje)
		{
			var gestor = new GestorCotizaciones(Agosto2021);
			var pc = new ProductoCotizable { Empresarial = true, Puestos = 3, Años = 3, Estado = estado };

			// The contract state chooses the first accessory code and its percentage.
			var cotiz = gestor.GetActualizacion(pc, GradoDeDetalle.Maximo);

			var accesorios = cotiz.Renglones.Where(r => r.Tipo == TiposRenglonesCotiz.Accesorio).ToList();
			Assert.Equal(primerAccesorio, accesorios.First().Codigo);
			// With Años = 3, there are three alternatives, for the 3-, 4- and 5-year plans.
			Assert.Equal(3, accesorios.Count);
			Assert.Equal(porcentaje, accesorios.First().Porcentaje);
			// The accessory price is the three-seat price rounded to whole units: 759234.465 gives
			// 759234.
			Assert.Equal(Math.Round(PrecioBase202107 * 1.65m * 1.35m, 0), accesorios.First().Precio);
			Assert.Equal(new[] { "Alternativa 1", "Alternativa 2", "Alternativa 3" },
				cotiz.Renglones.Where(r => r.Tipo == TiposRenglonesCotiz.Alternativa).Select(r => r.Descripcion));
			// The total is the sum of the alternative rows, and it stays the same at every detail
			// level.
			Assert.Equal(cotiz.Renglones.Where(r => r.Tipo == TiposRenglonesCotiz.Alternativa).Sum(r => r.Importe), cotiz.Total);
			Assert.Equal(cotiz.Total, gestor.GetActualizacion(pc, GradoDeDetalle.Medio).Total);
			Assert.Equal(cotiz.Total, gestor.GetActualizacion(pc, GradoDeDetalle.Minimo).Total);
		}

		[Fact]
		public void Las_alternativas_de_actualizacion_son_los_plazos_desde_el_pedido()
		{
			var gestor = new GestorCotizaciones(Agosto2021);
			// Requests an update quote for each plan length from 1 to 5 years and collects the
			// accessory codes offered.
			var alternativas = Enumerable.Range(1, 5).Select(años =>
				gestor.GetActualizacion(new ProductoCotizable("CZCOM") { Comercios = true, Años = (byte)años }, GradoDeDetalle.Medio)
					.Renglones.Where(r => r.Tipo == TiposRenglonesCotiz.Accesorio).Select(r => r.Codigo).ToArray()).ToList();

			Assert.Equal(new[] { "CEA1A", "CEA2A", "CEA3A", "CEA4A", "CEA5A" }, alternativas[0]);
			// Años = 4 offers only the 4- and 5-year plans, and Años = 5 offers only the 5-year
			// plan.
			Assert.Equal(new[] { "CEA4A", "CEA5A" }, alternativas[3]);
			Assert.Equal(new[] { "CEA5A" }, alternativas[4]);
			Assert.Null(gestor.GetActualizacion(new ProductoCotizable { Comercios = true, Bpm = true }, GradoDeDetalle.Medio));
		}

		[Fact]
		public void Catalogo_de_ediciones_sus_partes_y_procesos()
		{
			var productos = GestorProductos.GetProductos().ToList();
			// The catalogue holds 38 products, including combinations. Asking for an unknown code
			// returns null.
			Assert.Equal(38, productos.Count);

			var empresarial = GestorProductos.GetProducto("CZEMP");
			Assert.Equal(ProdutosBase.Empresarial, empresarial.ProductoBase);
			Assert.Equal(ProdutosCombinables.ProductoBase, empresarial.ProdutosCombinables);
			Assert.Equal("Empresarial Plus", empresarial.Descripcion);
			Assert.Null(GestorProductos.GetProducto("NOEXISTE"));

			// The Gold flag switches the combination and its parts from the CZ codes to the CG
			// codes.
			var combinado = GestorProductos.GetProductoFromCotizable(new ProductoCotizable { Gold = true, Industrias = true, Calidad = true, Ubicaciones = true });
			Assert.Equal("CGICU", combinado.Codigo);
			Assert.True(combinado.EsCombinacion);
			Assert.Equal("Industrias con Calidad/Ubicaciones Gold", combinado.Descripcion);
			Assert.Equal(new[] { "CGIND", "CGCAL", "CGUBI" }, GestorProductos.GetProductosFromCombinacion(combinado).Select(p => p.Codigo));
			Assert.Equal(new[] { "CZMAN", "CZCAL" }, GestorProductos.GetProductosFromCombinacion(Edicion("CZMCA")).Select(p => p.Codigo));

			Assert.Equal(28, GestorProductos.GetAccesorios().Count());
			Assert.Equal("Vencimiento Inicial Trianual", GestorProductos.GetAccesorios().Single(a => a.Codigo == "CZAA3").Descripcion);
		}

		[Fact]
		public void Procesos_disponibles_en_cada_edicion()
		{
			string[] Procesos(string codigo) => Edicion(codigo).ProcesosDisponibles.Select(p => p.Codigo).ToArray();

			Assert.Contains("IYARC01", Procesos("CZEMP"));
			Assert.Contains("PCMOV01", Procesos("CZIND"));
			Assert.DoesNotContain("PCMOV01", Procesos("CZCOM"));
			Assert.Equal(new[] { "CZARC01", "CZAYU01", "CZAPE01" }, Procesos("CZFSM"));
			Assert.Equal(new[] { "MAARC01", "MAMOV01" }, Procesos("CZMAN"));
			Assert.Contains("MAMOV01", Procesos("CZEMA"));
			// Flex: archivos, informes, consultas y ayuda de todos los módulos, más los procesos que trae su edición.
			Assert.Equal(new[] { "CZARC01", "CZAYU01", "IYARC01", "STARC01", "STMOV01", "STINF01", "VCMOV01", "VCCON01", "MAARC01", "CAINF01", "BPCON01" }, Procesos("CZF10"));
			// Flex 20 adds production movements, which Flex 10 does not include by default.
			Assert.Contains("PCMOV01", Procesos("CZF20"));
			Assert.DoesNotContain(Edicion("CZEMP").ProcesosDisponibles, p => p.ModuloCz == CAPATAZ.Modelo.ModulosCz.No_Elegido);

			var proceso = Edicion("CZEMP").ProcesosDisponibles.Single(p => p.Codigo == "PCMOV01");
			Assert.Equal(CAPATAZ.Modelo.ModulosCz.Produccion, proceso.ModuloCz);
			Assert.Equal(CAPATAZ.Modelo.SeccionesDelMenu.Movimientos, proceso.SeccionDelMenu);
			Assert.Equal("CAPPC.EXE", proceso.Ejecutable);

			var flexElegidos = new[] { CAPATAZ.Infraestructura.GestorDeProcesos.GetFromCodigo("MAMOV01") };
			// When processes are chosen for a Flex edition, the chosen ones are added and the
			// default STMOV01 is no longer offered.
			var conLicencia = GestorProductos.GetProducto("CZF10", flexElegidos).ProcesosDisponibles.Select(p => p.Codigo).ToArray();
			Assert.Contains("MAMOV01", conLicencia);
			Assert.DoesNotContain("STMOV01", conLicencia);
		}

		[Fact]
		public void Precios_por_puestos_valor_y_ahorro()
		{
			var gp = new GestorPrecios(Agosto2021);
			var emp = Edicion("CZEMP");
			var tresPuestos = PrecioBase202107 * 1.65m * 1.35m;

			// Zero seats cost nothing.
			Assert.Equal(0m, gp.GetPrecioProducto(emp, 0));
			Assert.Equal(tresPuestos + PuestoPlus202107, gp.GetPrecioProducto(emp, 4));
			// Five seats cost the same as four, because one seat is free by volume.
			Assert.Equal(gp.GetPrecioProducto(emp, 4), gp.GetPrecioProducto(emp, 5));
			// Seven seats pay 3 of their 4 extra seats, since one is free. Valor charges all four,
			// and the difference is the saving of one seat.
			Assert.Equal(tresPuestos + 3 * PuestoPlus202107, gp.GetPrecioProducto(emp, 7));
			Assert.Equal(tresPuestos + 4 * PuestoPlus202107, gp.GetValorProducto(emp, 7));
			Assert.Equal(PuestoPlus202107, gp.GetAhorro(emp, 7));

			// Una combinación cobra entera su parte más cara y con descuento las demás.
			var man = Edicion("CZMAN");
			// The more expensive part is charged in full. The other part costs 32% of the base,
			// with 40% off: 340846 + 109070.72 × 0.6.
			var emaMono = PrecioBase202107 + PrecioBase202107 * 0.32m * (1 - 0.40m);
			Assert.Equal(emaMono, gp.GetPrecioProducto(Edicion("CZEMA"), 1));
			Assert.Equal(PrecioBase202107 * 1.32m, gp.GetValorProducto(Edicion("CZEMA"), 1));
			// The CZMAN seat costs half an extra seat. CZEMA charges a full seat plus the cheaper
			// part's seat at 60%: 1.3 seats.
			Assert.Equal(PuestoPlus202107 * 0.5m, gp.GetPrecioPuestoCaro(man));
			Assert.Equal(PuestoPlus202107 * (1 + 0.5m * 0.6m), gp.GetPrecioPuestoFull(Edicion("CZEMA")));

			// The Gold edition multiplies the base price by 1.394231 and the seat price by 1.45.
			Assert.Equal(PrecioBase202107 * 1.394231m, gp.GetPrecioProducto(Edicion("CGEMP"), 1));
			Assert.Equal(PuestoPlus202107 * 1.45m, gp.GetPrecioPuestoFull(Edicion("CGEMP")));
		}

		[Theory]
		[InlineData(4, 0, 0)]
		[InlineData(5, 1, 0)]
		[InlineData(7, 1, 2)]
		[InlineData(12, 2, 6)]
		public void Puestos_gratis_por_volumen_y_por_compra_conjunta(byte puestos, byte porVolumen, byte porCompraConjunta)
		{
			// Per the data: 4 seats give none free, 5 give 1 by volume, 7 give 1 by volume and 2
			// by joint purchase, and 12 give 2 and 6.
			Assert.Equal(porVolumen, GestorPrecios.GetPuestosGratisPorVolumenDeCompra(puestos));
			Assert.Equal(porCompraConjunta, GestorPrecios.GetPuestosGratisCompraConjunta(puestos));
		}

		[Fact]
		public void Las_tablas_vigentes_son_las_ultimas_anteriores_a_la_fecha()
		{
			var nov2017 = new GestorPrecios(new DateTime(2017, 11, 30));
			// On 30 November 2017, the latest table is the one from April 2017, with a 0.50
			// coefficient and a 55% CAV2D.
			Assert.Equal(new DateTime(2017, 4, 1), nov2017.Coefs.Fecha);
			Assert.Equal(0.50m, nov2017.Coefs.CompraInicialCombinada);
			Assert.Equal(55m, nov2017.GetPorcentaje(GestorProductos.GetAccesorios().Single(a => a.Codigo == "CAV2D")));
			Assert.Equal(57970m, nov2017.PrecioBase);

			var dic2017 = new GestorPrecios(new DateTime(2017, 12, 1));
			// A table dated on the requested day itself is already in force.
			Assert.Equal(new DateTime(2017, 12, 1), dic2017.Coefs.Fecha);
			Assert.Equal(0.40m, dic2017.Coefs.CompraInicialCombinada);
			Assert.Equal(60m, dic2017.GetPorcentaje(GestorProductos.GetAccesorios().Single(a => a.Codigo == "CAV2D")));
			Assert.Equal(20m, dic2017.GetPorcentajeBaseAnual(GestorProductos.GetAccesorios().Single(a => a.Codigo == "CZAA2")));
			Assert.Equal(10m, dic2017.GetPorcentajeBaseAnual(GestorProductos.GetAccesorios().Single(a => a.Codigo == "CVVAD")));

			// The key price table dated 1 March 2021 applies from that day onward, not before.
			Assert.Equal(new DateTime(2020, 4, 1), new GestorPrecios(new DateTime(2021, 2, 28)).GetPrecioLlave().Fecha);
			Assert.Equal(3850m, new GestorPrecios(new DateTime(2021, 3, 1)).GetPrecioLlave().Precio);
			Assert.Equal(new DateTime(2021, 7, 1), new GestorPrecios(Agosto2021).GetPrecioStock().Fecha);
			// Dates beyond the last table keep using it.
			Assert.Equal(340846m, new CrudPreciosBase(new DateTime(2030, 1, 1)).Get().Precio);

			// A date earlier than every table throws InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => new GestorPrecios(new DateTime(2017, 3, 31)));
			Assert.Throws<InvalidOperationException>(() => new CrudPreciosBase(new DateTime(2016, 11, 30)));
		}
	}
}
