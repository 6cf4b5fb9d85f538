/*
 * Loads product definitions from an embedded CSV resource when constructed, turns each row into a
 * Solucion, and exposes the rows as Producto objects. List converts all rows once with the default
 * process set. Get by code converts a single row on every call, using the flex processes passed
 * in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CAPATAZ.Infraestructura;
using ZalteRex.Torbevan.Datos.Dto;
using ZalteRex.Torbevan.Modelo;

namespace ZalteRex.Torbevan.Datos
{
	public class CrudProductos : CrudBaseKeyCodigo<Producto>
	{
		private readonly List<Solucion> soluciones;

		private IReadOnlyCollection<Producto> list;

		public CrudProductos()
		{
			soluciones = GetSoluciones();
		}

		private static Solucion FromCsvLine(string csvLine)
		{
			// Lines were split on LF, so a trailing CR from CRLF files is removed here. Empty
			// lines return null, and the caller filters them out.
			csvLine = csvLine.TrimEnd("\r".ToCharArray());
			if (string.IsNullOrEmpty(csvLine)) return null;

			// Columns are read by position, 15 in all, and a plain split means no field may
			// contain a comma. Non-numeric or out-of-range values, such as bytes above 255, make
			// Convert throw.
			string[] values = csvLine.Split(',');
			return new Solucion
			{
				Orden = Convert.ToInt32(values[0]),
				Codigo = values[1].Trim('"'),
				Gold = Convert.ToByte(values[2]),
				Empresarial = Convert.ToByte(values[3]),
				Industrial = Convert.ToByte(values[4]),
				Comercial = Convert.ToByte(values[5]),
				TipoDeFramework = (TipoDeFramework)Convert.ToByte(values[6]),
				Mantenimiento = Convert.ToByte(values[7]),
				Calidad = Convert.ToByte(values[8]),
				Ubicaciones = Convert.ToByte(values[9]),
				Servicio = Convert.ToByte(values[10]),
				Bpm = Convert.ToByte(values[11]),
				Flex = Convert.ToByte(values[12]),
				Renovable = Convert.ToByte(values[13]),
				Descripcion = values[14].Trim('"').TrimEnd()
			};
		}

		private static List<Solucion> GetSoluciones()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			// If no resource has this name, GetManifestResourceStream returns null and the
			// StreamReader constructor throws.
			string resourceName = "ZalteRex.Octavio.Datos.ediciones_cz.CSV";
			using Stream stream = assembly.GetManifestResourceStream(resourceName);
			using StreamReader reader = new StreamReader(stream);
			string result = reader.ReadToEnd();

			string[] lines = result.Split("\n".ToCharArray());
			// The first line is skipped as a header, and the rows are sorted by Orden, which sets
			// the order of List.
			return lines.Skip(1).Select(FromCsvLine).Where(s => s != null).OrderBy(s => s.Orden).ToList();
		}

		private Producto SolucionToProducto(Solucion solucion)
		{
			Producto producto = (Producto)(ProductoCotizable)solucion;
			producto.ProcesosDisponibles = GestorDeProcesos.GetProcesosCzByProducto(producto);
			return producto;
		}

		private Producto SolucionToProductoConLicencia(Solucion solucion, IReadOnlyCollection<CAPATAZ.Modelo.Infraestructura.ProcesoCz> procesosFlex)
		{
			Producto producto = (Producto)(ProductoCotizable)solucion;
			producto.ProcesosDisponibles = GestorDeProcesos.GetProcesosCzByProducto(producto, procesosFlex);
			return producto;
		}

		public Producto Get(Producto producto)
		{
			// Matches only on category, base product and combinable products, and returns null
			// when nothing matches.
			return List.FirstOrDefault(p => p.Categoria == producto.Categoria && p.ProductoBase == producto.ProductoBase && p.ProdutosCombinables == producto.ProdutosCombinables);
		}

		public Producto Get(string codigoSolucion, IReadOnlyCollection<CAPATAZ.Modelo.Infraestructura.ProcesoCz> procesosFlex)
		{
			Solucion solucion = soluciones.FirstOrDefault(s => s.Codigo == codigoSolucion);
			// Returns null for an unknown code; otherwise it builds a new Producto on each call
			// instead of taking one from List.
			return solucion == null ? null : SolucionToProductoConLicencia(solucion, procesosFlex);
		}


		/// <summary>
		/// Built on the first read and kept in the field after that.
		/// </summary>
		public override IReadOnlyCollection<Producto> List => list ??= soluciones.Select(SolucionToProducto).ToList().AsReadOnly();
	}
}
