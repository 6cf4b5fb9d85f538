/*
 * Takes a date and an edition code and prints, in order: a run counter kept through
 * GestorParametrosWinUser, the price list in force at that date, a quote for a new license and a
 * quote for updating a license of the same edition. CAPATAZ.Modelo.Main.Setup runs before
 * AFac.Singleton is asked for the parameter manager. Optional arguments set seats, term and
 * contract state. Missing arguments or an unknown edition return 1, and a full run returns 0.
 */
using System;
using System.Globalization;
using Autofac;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Configuracion;
using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Enums;
using ZalteRex.Torbevan.Negocio;

namespace Capataz.Ejemplo
{
	// Uso: Capataz.Ejemplo <fecha aaaa-mm-dd> <código de edición> [puestos] [años] [estado del contrato]
	internal static class Program
	{
		private static int Main(string[] args)
		{
			// With fewer than two arguments it prints the usage and exits with 1 before touching
			// the library.
			if (args.Length < 2)
			{
				Console.Error.WriteLine("Uso: Capataz.Ejemplo <fecha aaaa-mm-dd> <código de edición> [puestos] [años] [estado del contrato]");
				return 1;
			}
			// El arranque de la librería, y un parámetro leído por un gestor que da Autofac
			CAPATAZ.Modelo.Main.Setup();
			var parametros = AFac.Singleton.Resolve<GestorParametrosWinUser>();
			// Reads the counter with 0 as the default and writes it back plus one, so a first run
			// prints 1 and the next one 2.
			var ejecuciones = parametros.ReadNumber(@"SOFTWARE\ZENVEFEN\CAPATAZ\Ejemplo", "Ejecuciones", 0) + 1;
			parametros.WriteNumber(@"SOFTWARE\ZENVEFEN\CAPATAZ\Ejemplo", "Ejecuciones", ejecuciones);
			Console.WriteLine($"Ejecuciones de este ejemplo (HKCU, por GestorParametrosWinUser): {ejecuciones}");
			Console.WriteLine();

			// The date must match yyyy-MM-dd exactly under the invariant culture. Anything else
			// throws FormatException, and nothing here catches it.
			var fecha = DateTime.ParseExact(args[0], "yyyy-MM-dd", CultureInfo.InvariantCulture);
			var producto = GestorProductos.GetProducto(args[1]);
			// An unknown edition code ends with exit code 1 before any price list is built.
			if (producto == null)
			{
				Console.Error.WriteLine($"No hay una edición con el código {args[1]}.");
				return 1;
			}
			// Seats default to 1 and must fit a byte (0 to 255). The term is parsed as a number
			// and cast straight to Plazos, with Anual as the default.
			byte puestos = args.Length > 2 ? byte.Parse(args[2]) : (byte)1;
			var plazo = args.Length > 3 ? (Plazos)byte.Parse(args[3]) : Plazos.Anual;

			var lista = new GestorListasDePrecios(fecha).GetListaDePrecios();
			Console.WriteLine($"LISTA DE PRECIOS vigente desde {lista.Fecha:d}");
			// Negative widths left-align the code and the description, and positive widths
			// right-align the amounts: N0 prints no decimals, N2 prints two.
			foreach (var r in lista.LineasProductos)
				Console.WriteLine($"{r.Producto.Codigo,-6}{r.Producto.Descripcion,-45}{r.Mono,14:N0}{r.Multi03P,14:N0}{r.Multi10P,14:N0}{r.Puesto,12:N0}");
			foreach (var r in lista.LineasAccesorios)
				Console.WriteLine($"{r.Accesorio.Codigo,-6}{r.Accesorio.Descripcion,-45}{r.Porcentaje,8:N2}%{r.CostoAnual,8:N2}%{r.CostoContratacionAñoAño,8:N2}%{r.PorcentajeAhorro,8:N2}%");
			foreach (var r in lista.Upgrades)
				Console.WriteLine($"{r.Codigo,-6}{r.Descripcion,-80}{r.Porcentaje,5}%");
			foreach (var r in lista.Extras)
				Console.WriteLine($"{r.Codigo,-6}{r.Descripcion,-45}{r.Precio.Precio,14:N2}");

			// One quoting manager for the requested date serves both the new-license quote and the
			// update quote.
			var gestor = new GestorCotizaciones(fecha);
			Console.WriteLine();
			Console.WriteLine("COTIZACIÓN DE LICENCIA NUEVA");
			Console.WriteLine(gestor.GetCotizacionNuevo(producto, puestos, plazo, GradoDeDetalle.Maximo).Descripcion);

			// La licencia que ya tiene el cliente, con las partes de la edición.
			var licencia = new ProductoCotizable(producto.Codigo)
			{
				Gold = producto.Categoria == Categoria.Gold,
				Empresarial = producto.Empresarial, Industrias = producto.Industrias, Comercios = producto.Comercios,
				Framework = producto.Framework, FrameworkSinMda = producto.FrameworkSinMda,
				Flex30Renov = producto.Flex30Renov, Flex30 = producto.Flex30, Flex20 = producto.Flex20, Flex10 = producto.Flex10,
				Mantenimiento = producto.Mantenimiento, Calidad = producto.Calidad, Ubicaciones = producto.Ubicaciones,
				Servicio = producto.Servicio, Bpm = producto.Bpm,
				Puestos = puestos, Años = (byte)plazo,
				Estado = args.Length > 4 ? (EstadoContrato)Enum.Parse(typeof(EstadoContrato), args[4]) : EstadoContrato.Actualizado
			};
			// licencia copies the edition's flags, with Años as plazo's byte value. Its state
			// comes from the fifth argument, parsed by member name (case-sensitive) or by number,
			// and is Actualizado when that argument is absent.
			Console.WriteLine($"COTIZACIÓN DE ACTUALIZACIÓN ({licencia.Estado})");
			Console.WriteLine(gestor.GetActualizacion(licencia, GradoDeDetalle.Maximo).Descripcion);
			return 0;
		}
	}
}
