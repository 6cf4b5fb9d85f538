/*
 * Tests of the CAPATAZ model helpers. They cover mapping DataRow values onto entity properties,
 * how key and label properties drive text, equality and hashing, and how entity variable
 * definitions split a composite value. Other tests cover deep cloning, enum descriptions, date
 * differences, percentage shares, next free numbers and DataTable differences. Joins, elapsed-time
 * text, alphanumeric increments and folder checks are also tested. Each test builds its input in
 * memory with Tabla; only the folder test touches the disk, under the temp path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CAPATAZ;
using CAPATAZ.Modelo;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.CAL;
using CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.STK.Pesajes;
using CAPATAZ.Modelo.VYC;
using Xunit;

namespace Capataz.Tests
{
	public class ModeloTests
	{
		/// <summary>
		/// Builds an unnamed DataTable whose columns have the given names and types, in order.
		/// </summary>
		static DataTable Tabla(params (string nombre, Type tipo)[] columnas)
		{
			var tabla = new DataTable();
			foreach (var (nombre, tipo) in columnas) tabla.Columns.Add(nombre, tipo);
			return tabla;
		}

		[Fact]
		public void Entidades_desde_renglones_de_datos_segun_el_tipo_de_cada_propiedad()
		{
			var tabla = Tabla(("id_vehic", typeof(string)), ("pat_vehic", typeof(string)), ("cod_transp", typeof(string)), ("kgs_tara", typeof(string)),
				("kgs_max", typeof(decimal)), ("tipo_vehic", typeof(byte)), ("venc_itv", typeof(string)), ("fyh_ins", typeof(DateTime)), ("observacio", typeof(string)));
			// The values are deliberately typed differently from the properties: numbers as
			// strings with a decimal comma, a date as yyyyMMdd text, and DBNull for a date and a
			// string.
			var renglon = tabla.Rows.Add("12,7", "AB123CD", "TR01", "1234,56", 30000.5m, (byte)2, "20240131", DBNull.Value, DBNull.Value);

			var vehiculo = renglon.MapTo<Vehiculo>();

			// The text "12,7" is read with a decimal comma and rounded to the integer Id, giving
			// 13.
			Assert.Equal(13, vehiculo.Id);
			Assert.Equal("AB123CD", vehiculo.Patente);
			Assert.Equal("TR01", vehiculo.Transporte.Codigo);
			Assert.Equal(1234.56m, vehiculo.KgsTara);
			Assert.Equal(30000.5m, vehiculo.KgsMaximo);
			Assert.Equal(TiposDeVehiculo.Acoplado, vehiculo.Tipo);
			// The text "20240131" is parsed as year, month and day.
			Assert.Equal(new DateTime(2024, 1, 31), vehiculo.VencimientoItv);
			// A null date becomes 1800-01-01, and the null string below becomes an empty string
			// rather than null.
			Assert.Equal(new DateTime(1800, 1, 1), vehiculo.FyHIns);
			Assert.Equal("", vehiculo.Observacion);
			Assert.False(renglon.HasErrors);

			var lecturas = Tabla(("manual", typeof(string)), ("leye_lectu", typeof(string)));
			// The boolean flag accepts "S" or "true" as true and "N" as false.
			Assert.True(lecturas.Rows.Add("S", "x").MapTo<Lectura>().Manual);
			Assert.False(lecturas.Rows.Add("N", "x").MapTo<Lectura>().Manual);
			Assert.True(lecturas.Rows.Add("true", "x").MapTo<Lectura>().Manual);

			var porNombre = Tabla(("tipo_vehic", typeof(string)));
			// An enum column can hold the member name in any case, or its numeric value as text:
			// "1" gives Chasis.
			Assert.Equal(TiposDeVehiculo.ChasisConAcoplado, porNombre.Rows.Add("chasisconacoplado").MapTo<Vehiculo>().Tipo);
			Assert.Equal(TiposDeVehiculo.Chasis, porNombre.Rows.Add("1").MapTo<Vehiculo>().Tipo);
		}

		[Fact]
		public void Un_valor_que_no_convierte_queda_como_error_del_renglon()
		{
			var tabla = Tabla(("id_vehic", typeof(string)), ("pat_vehic", typeof(string)));
			var renglon = tabla.Rows.Add("no es un número", "AB123CD");

			var vehiculo = renglon.MapTo<Vehiculo>();

			// The failed property keeps its default of 0, and the other columns still map.
			Assert.Equal(0, vehiculo.Id);
			Assert.Equal("AB123CD", vehiculo.Patente);
			Assert.True(renglon.HasErrors);
			// The failure is recorded on the row, against the source column, and the text names
			// the target property.
			Assert.Contains("PropertyName=Id", renglon.GetColumnError("id_vehic"));
		}

		[Fact]
		public void Nombres_de_columna_por_atributo_o_por_mapa_y_tablas_enteras_a_listas()
		{
			Assert.Equal("kgs_tara", typeof(Vehiculo).GetProperty("KgsTara").GetNombreColumnaDB());
			Assert.Equal("cuit", typeof(AgenteANMAT).GetProperty("Cuit").GetNombreColumnaDB());
			// A property with no column name attribute and no mapping returns null.
			Assert.Null(typeof(Vehiculo).GetProperty("PolizaAutomotor").GetNombreColumnaDB());

			var tabla = Tabla(("id_vehic", typeof(string)), ("pat_vehic", typeof(string)), ("kgs_tara", typeof(decimal)), ("otra", typeof(string)));
			tabla.Rows.Add("7", "AA111AA", 100m, "x");
			tabla.Rows.Add("no", "BB222BB", 200m, "y");

			var vehiculos = Comunes.DataTableToObjectGeneric<Vehiculo>(tabla);

			// The second row's unconvertible Id becomes 0 without dropping the row. The extra
			// column "otra" is ignored.
			Assert.Equal(new[] { 7, 0 }, vehiculos.Select(v => v.Id));
			Assert.Equal(new[] { "AA111AA", "BB222BB" }, vehiculos.Select(v => v.Patente));
			Assert.Equal(new[] { 100m, 200m }, vehiculos.Select(v => v.KgsTara));

			var compras = Tabla(("AUT_SOLIC", typeof(bool)), ("USA_SOLIC", typeof(bool)));
			compras.Rows.Add(true, false);
			// Upper-case column names map onto the purchase-parameter properties.
			var parametros = Comunes.DataTableToObjectGeneric<CAPATAZ.Modelo.VYC.Compras.ParametrosDeCompraTg>(compras).Single();
			Assert.True(parametros.AutorizaSolicitudCompra);
			Assert.False(parametros.UsaSolicitudCompra);

			var agente = Tabla(("gln", typeof(string)), ("observacio", typeof(string))).Rows.Add("779", "Frío").MapTo<AgenteANMAT>();
			Assert.Equal("Frío", agente.Observacion);
			Assert.False(agente.Equals((AgenteANMAT)null));

			var nota = Tabla(("COD_CLIENTE", typeof(string)), ("COD_VENDEDOR", typeof(string))).Rows.Add("C001", "7").MapTo<EncabezadoNCV>();
			// COD_CLIENTE fills a nested Cliente through its Codigo, and the text "7" becomes the
			// integer CodigoVendedor.
			Assert.Equal("C001", nota.Cliente?.Codigo);
			Assert.Equal(7, nota.CodigoVendedor);
			Assert.False(nota.Equals((EncabezadoNCV)null));
		}

		[Fact]
		public void Claves_rotulos_texto_igualdad_y_hash_de_las_entidades()
		{
			var a = new Vehiculo { Id = 5, Patente = "AB123CD", Descripcion = "Scania" };
			var b = new Vehiculo { Id = 9, Patente = "AB123CD", Descripcion = "Otro" };

			// Vehiculo's key is Id, and its labels are Patente and Descripcion. The label values
			// feed the CSV text, the generated id, ToString and GetValorIdEntidad.
			Assert.Equal("Id", a.GetCsvNombresPropKeys());
			Assert.Equal("5", a.GetCsvValoresPropKeys());
			Assert.Equal("AB123CD,Scania", a.GetCsvValoresPropRotulos());
			Assert.Equal("AB123CDScania", a.GetIdEntidadGenerada());
			Assert.Equal("Patente=AB123CD Descripcion=Scania", a.ToString());
			Assert.Equal("VYC.Vehiculo,'AB123CD,Scania'", a.GetValorIdEntidad());
			Assert.True(a.Equals(b));
			Assert.False(a.Equals((Vehiculo)null));
			// The hash is taken from the key Id alone.
			Assert.Equal(5.GetHashCode(), a.GetHashCode());
			Assert.Equal(new Dictionary<string, object> { { "Id", 5 } }, a.GetDicPropKeys());

			var moneda = new Moneda { Id = 3, Codigo = "USD", Descripcion = "Dólar", TipoMoneda = TipoMoneda.ExtranjeraContable };
			Assert.Equal("Codigo=USD Descripcion=Dólar", moneda.ToString());
			// Moneda's hash combines Codigo and Id with XOR.
			Assert.Equal("USD".GetHashCode() ^ 3.GetHashCode(), moneda.GetHashCode());
			Assert.Equal("Id", EntidadPOCO.GetNombrePropKey(typeof(Moneda)));

			// Sobre BaseEF y EntidadWf, con Id de Entity Framework.
			var proveedor = new Proveedor { Id = 7, Codigo = "P01", Nombre = "Acme" };
			// For Proveedor, Codigo counts as a key next to Id. Id is also appended after the
			// labels and at the end of ToString.
			Assert.Equal("Codigo,Id", proveedor.GetCsvNombresPropKeys());
			Assert.Equal("P01,Acme,7", proveedor.GetCsvValoresPropRotulos());
			Assert.Equal("Codigo=P01 Nombre=Acme Id=7", proveedor.ToString());
			var muestra = new Muestra { Id = 4, Numero = 12, Barra = 345, Articulo = new Articulo { Codigo = "A1" } };
			Assert.Equal("Id,Articulo,Numero,Barra", muestra.GetCsvNombresPropKeys());
			// The nested Articulo label is written as its own ToString, so empty fields appear as
			// "Descripcion=" and "Id=0".
			Assert.Equal("12,345,Codigo=A1 Descripcion= Id=0", muestra.GetCsvValoresPropRotulos());
			Assert.Equal("Codigo=A1 Descripcion= Id=0 12/345", muestra.ToString());
			// A collection property counts as empty until it holds an item.
			Assert.True(muestra.EsPropiedadVacia(nameof(Muestra.UsuariosAsignados)));
			muestra.UsuariosAsignados.Add(new CAPATAZ.Modelo.Infraestructura.Usuario { Nombre = "JUAN" });
			Assert.False(muestra.EsPropiedadVacia(nameof(Muestra.UsuariosAsignados)));
		}

		[Fact]
		public void Variables_de_una_entidad_de_CAPATAZ()
		{
			// Names sit before the semicolon and definitions after it, paired by position.
			var ot = new EntidadCz { Codigo = "OTRAB", VariablesAndDefinicion = "Tipo,Numero,Fecha;AAA,NNNNNN,D" };

			Assert.Equal(TiposDeEntidad.OrdenDeTrabajo, ot.Tipo);
			Assert.Equal(new Dictionary<string, string> { { "Tipo", "AAA" }, { "Numero", "NNNNNN" }, { "Fecha", "D" } }, EntidadPOCO.GenDiccionarioVarDef(ot));
			// Trace of "OT 00004220240131": AAA takes "OT " and becomes the quoted, trimmed 'OT'.
			// NNNNNN takes "000042" and becomes 42 without quotes. D takes the last eight
			// characters and becomes the quoted '20240131'.
			Assert.Equal(new Dictionary<string, string> { { "Tipo", "'OT'" }, { "Numero", "42" }, { "Fecha", "'20240131'" } },
				EntidadPOCO.GenDiccionarioVarVals(ot, "OT 00004220240131"));
			// La fecha al final de un valor corto; el último campo empieza con el separador.
			Assert.Equal("''", EntidadPOCO.GenDiccionarioVarVals(ot, "OT 000042")["Fecha"]);
			var serie = new EntidadCz { Codigo = "PARTI", VariablesAndDefinicion = "Serie,Lote;AA,NNN" };
			// Here the comma in "B1,42" separates the fields: AA gives 'B1' and NNN gives 42.
			Assert.Equal(new Dictionary<string, string> { { "Serie", "'B1'" }, { "Lote", "42" } }, EntidadPOCO.GenDiccionarioVarVals(serie, "B1,42"));

			// Una variable X ocupa su lugar en el valor pero no se informa; dos definiciones iguales son dos variables.
			var partida = new EntidadCz { Codigo = "PARTI", VariablesAndDefinicion = "Lote,Relleno,Articulo,Serie;NNN,XX,NNN,AA" };
			// The Relleno variable with XX is dropped from the dictionary, while both NNN
			// variables stay under their own names.
			Assert.Equal(new Dictionary<string, string> { { "Lote", "NNN" }, { "Articulo", "NNN" }, { "Serie", "AA" } }, EntidadPOCO.GenDiccionarioVarDef(partida));
			// In "007--123B1", NNN reads "007" as 7 and XX skips "--". NNN then reads "123", and
			// AA reads "B1".
			Assert.Equal(new Dictionary<string, string> { { "Lote", "7" }, { "Articulo", "123" }, { "Serie", "'B1'" } },
				EntidadPOCO.GenDiccionarioVarVals(partida, "007--123B1"));

			var ticket = new EntidadCz { Codigo = "TICKET", VariablesAndDefinicion = "Usuario,Numero;S,I" };
			Assert.Equal(new Dictionary<string, string> { { "Usuario", "S0" }, { "Numero", "I1" } }, EntidadPOCO.GenDiccionarioVarDef(ticket));
			Assert.Equal(new Dictionary<string, string> { { "Usuario", "'juan'" }, { "Numero", "17" } }, EntidadPOCO.GenDiccionarioVarVals(ticket, "juan,17"));
		}

		[Fact]
		public void Clonar_enums_fechas_participaciones_y_proximo_numero()
		{
			var original = new Vehiculo { Id = 1, Patente = "AB123CD", Transporte = new Transporte { Codigo = "TR01" } };
			// The copy is deep: Transporte is a new instance carrying the same data.
			var clon = original.Clonar();
			Assert.Equal("AB123CD", clon.Patente);
			Assert.Equal("TR01", clon.Transporte.Codigo);
			Assert.NotSame(original.Transporte, clon.Transporte);
			var deposito = new Deposito { Codigo = "01" };
			deposito.DepositoEx = new DepositoEx { Codigo = "01", Deposito = deposito };
			var clonDeposito = deposito.Clonar();
			// A back-reference is redirected to the clone, so the cycle is kept rather than copied
			// without end.
			Assert.Same(clonDeposito, clonDeposito.DepositoEx.Deposito);
			Assert.NotSame(deposito.DepositoEx, clonDeposito.DepositoEx);

			Assert.Equal(TipoMoneda.ExtranjeraContable, TipoMoneda.ExtranjeraContable.GetDescription().GetEnumValue<TipoMoneda>());
			Assert.Equal("KGS", UnidadesDeMasa.Kilogramos.GetDescriptionOrValueEnum());
			// A value with no enum member falls back to its number as text.
			Assert.Equal("3", ((TiposDeVehiculo)3).GetDescriptionOrValueEnum());
			// The description lookup ignores case: "grs" matches GRS. An unknown description
			// throws ArgumentException.
			Assert.Equal(UnidadesDeMasa.Gramos, "grs".EnumValueFromDescription(typeof(UnidadesDeMasa)));
			Assert.Equal(TiposDeVehiculo.Chasis, "chasis".GetEnumValueFromName<TiposDeVehiculo>());
			Assert.Equal(new[] { "MGR", "GRS", "KGS", "QUI", "TON" }, typeof(UnidadesDeMasa).GetDescriptions());
			Assert.Throws<ArgumentException>(() => "XYZ".EnumValueFromDescription(typeof(UnidadesDeMasa)));

			var dia = new DateTime(2024, 1, 31);
			Assert.Equal(30, dia.GetDaysSince(new DateTime(2024, 1, 1)));
			// 30 days in whole weeks is 4, and December 2022 to January 2024 is 13 months.
			Assert.Equal(4, dia.GetWeeksSince(new DateTime(2024, 1, 1)));
			Assert.Equal(13, dia.GetMonthsSince(new DateTime(2022, 12, 1)));
			// The 31st is the last of its weekday in January, because seven days later falls in
			// the next month.
			Assert.Equal(CAPATAZ.Modelo.Automatizacion.OrdinalDayOfWeek.Ultimo, dia.GetOrdinalDayOfWeek());

			// Each share rounds to two decimals, and the first share takes the remainder so the
			// total stays 100. A total of zero gives zeros instead of dividing by zero.
			Assert.Equal(new[] { 33.34m, 33.33m, 33.33m }, new[] { 1m, 1m, 1m }.GetParticipacionesPorcentuales(3m));
			Assert.Equal(new[] { 25m, 75m }, new[] { 1m, 3m }.GetParticipacionesPorcentuales(4m));
			Assert.Equal(new[] { 0m, 0m }, new[] { 0m, 0m }.GetParticipacionesPorcentuales(0m));
			// Returns the smallest positive number missing from the set. {1,3,4} gives 2, an empty
			// set gives 1, and the duplicate in {1,1,2} does not hide that 3 is free.
			Assert.Equal(4, new[] { 3, 1, 2 }.GetNextNumber());
			Assert.Equal(2, new[] { 1, 3, 4 }.GetNextNumber());
			Assert.Equal(1, new int[0].GetNextNumber());
			Assert.Equal(3, new[] { 1, 1, 2 }.GetNextNumber());
		}

		[Fact]
		public void Tablas_excepciones_y_uniones()
		{
			var a = Tabla(("n", typeof(int)));
			a.Rows.Add(1); a.Rows.Add(2); a.Rows.Add(3);
			var b = Tabla(("n", typeof(int)));
			b.Rows.Add(2);
			// Keeps the rows of a whose n value is not found in b.
			Assert.Equal(new[] { 1, 3 }, a.GetDifference(b).AsEnumerable().Select(r => r.Field<int>("n")));
			// A null receiver returns the other table itself, not a copy.
			Assert.Same(b, ((DataTable)null).GetDifference(b));
			Assert.Contains("<Tabla1>", a.ToStringXML());

			var interna = new InvalidOperationException("la de adentro");
			Assert.Contains("la de adentro", new Exception("la de afuera", interna).GetMensajeExcepcionMasInterna());

			var izquierda = new[] { 1, 2 }.LeftJoin(new[] { 2 }, x => x, y => y, (x, y) => $"{x}-{y}");
			// Items with no match on the other side are paired with the default value, 0 for int.
			Assert.Equal(new[] { "1-0", "2-2" }, izquierda);
			Assert.Equal(new[] { "0-5" }, new[] { 1 }.RightJoin(new[] { 5 }, x => x, y => y, (x, y) => $"{x}-{y}"));
		}

		[Fact]
		public void Antiguedad_incremento_alfanumerico_y_carpetas()
		{
			// The wording steps up from seconds to minutes, then hours and minutes, then days and
			// hours.
			Assert.Equal("Recién", Comunes.GenStringAntiguedad(DateTime.Now.AddSeconds(-5)));
			Assert.Equal("Hace unos momentos", Comunes.GenStringAntiguedad(DateTime.Now.AddSeconds(-40)));
			Assert.Equal("Hace 5 min", Comunes.GenStringAntiguedad(DateTime.Now.AddMinutes(-5).AddSeconds(-10)));
			Assert.Equal("Hace 2h 10m", Comunes.GenStringAntiguedad(DateTime.Now.AddHours(-2).AddMinutes(-10).AddSeconds(-10)));
			Assert.Equal("Hace 3d 4h", Comunes.GenStringAntiguedad(DateTime.Now.AddDays(-3).AddHours(-4).AddMinutes(-1)));

			// The last character moves to the next letter.
			Assert.Equal("A00B", Comunes.IncrementAlphanumeric("A00A", AlphanumericIncrementalMode.AlphaNumeric));
			// 9 wraps to 0 and carries into the next character, so A becomes B.
			Assert.Equal("AB0", Comunes.IncrementAlphanumeric("AA9", AlphanumericIncrementalMode.AlphaNumeric));
			Assert.Equal("az", Comunes.IncrementAlphanumeric("ay", AlphanumericIncrementalMode.Alpha));
			Assert.Equal("100", Comunes.IncrementAlphanumeric("099", AlphanumericIncrementalMode.Numeric));
			// When every character is already at its maximum, the increment has nowhere to carry
			// and throws OverflowException.
			Assert.Throws<OverflowException>(() => Comunes.IncrementAlphanumeric("ZZ", AlphanumericIncrementalMode.AlphaNumeric));
			Assert.Throws<OverflowException>(() => Comunes.IncrementAlphanumeric("999", AlphanumericIncrementalMode.Numeric));
			// In Numeric mode only digits change and the letter stays in place. Alpha mode in the
			// next line skips the digit, so z wraps to a and carries into the first a.
			Assert.Equal("2A", Comunes.IncrementAlphanumeric("1A", AlphanumericIncrementalMode.Numeric));
			Assert.Equal("b9a", Comunes.IncrementAlphanumeric("a9z", AlphanumericIncrementalMode.Alpha));

			var carpeta = Path.Combine(Path.GetTempPath(), "capataz-pruebas", Guid.NewGuid().ToString("N"));
			// Creates the whole nested path at once and reports success.
			Assert.True(Comunes.VerificaDirectorio(carpeta + @"\EMPRESAS\E1"));
			Assert.True(Directory.Exists(Path.Combine(carpeta, "EMPRESAS", "E1")));
			Assert.False(Comunes.EsUnidadDeRed(carpeta + "\\"));
			Assert.False(Comunes.EsUnidadDeRed(carpeta + "-no-existe"));
			Assert.Equal(Environment.UserName == "root", Comunes.RunningAsAdministrator());
		}
	}
}
