using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Datos;

namespace Capataz.Tests
{
	/// <summary>
	/// Base de datos de prueba en memoria detrás de IMotorDb: responde las consultas simples que hace CAPATAZ
	/// (SELECT columnas [AS alias] FROM TABLA [T1] [WHERE ...], INSERT, UPDATE ... SET col = valor, DELETE) sobre
	/// tablas que arma la prueba; las demás consultas las responde Otras.
	/// </summary>
	internal class MotorEnMemoria : IMotorDb
	{
		/// <summary>
		/// Table lookups ignore case, so SQL may write a table name in any case.
		/// </summary>
		public Dictionary<string, DataTable> Tablas { get; } = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// By default, any query it cannot answer throws, carrying the SQL text. Tests replace this
		/// to supply other results.
		/// </summary>
		public Func<string, DataTable> Otras { get; set; } = sql => throw new NotSupportedException(sql);
		/// <summary>
		/// Holds every SQL string received, read or write, in call order, including those that go
		/// on to fail.
		/// </summary>
		public List<string> Consultas { get; } = new List<string>();
		public IBaseDeDatos BaseDeDatos => null;

		public DataTable Tabla(string nombre, params string[] columnas)
		{
			var tabla = new DataTable(nombre);
			foreach (var c in columnas) tabla.Columns.Add(c);
			// Columns are added without a type, so they hold strings. The table replaces any
			// earlier one with the same name.
			return Tablas[nombre] = tabla;
		}

		/// <summary>
		/// Strips the T1 alias, which DataTable.Select filter expressions do not understand. A null
		/// filter stays null and selects every row.
		/// </summary>
		static string Filtro(string where) => where?.Replace("T1.", "");

		public DataTable GetDataTable(string sql)
		{
			Consultas.Add(sql);
			// The statement must be exactly SELECT ... FROM a single table, with an optional T1
			// alias and an optional WHERE clause. Singleline lets the WHERE part span line breaks.
			var m = Regex.Match(sql.Trim(), @"^SELECT (?<cols>.+?) FROM (?<tabla>\w+)( T1)?( WHERE (?<where>.+))?$", RegexOptions.Singleline);
			if (!m.Success || !Tablas.TryGetValue(m.Groups["tabla"].Value, out var tabla)) return Otras(sql);
			var renglones = tabla.Select(Filtro(m.Groups["where"].Success ? m.Groups["where"].Value : null));
			var resultado = new DataTable();
			var columnas = m.Groups["cols"].Value.Split(',').Select(c => c.Trim().Replace("T1.", "")).ToList();
			if (columnas.SequenceEqual(new[] { "*" }))
				columnas = tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
			// Each column splits at " AS ". The first part is the source column, the last is the
			// result name, and a column with no AS uses its own name for both. For example,
			// "T1.cod AS Codigo" reads column cod into Codigo.
			var pares = columnas.Select(c => Regex.Split(c, " AS ")).Select(p => (origen: p[0], alias: p.Last())).ToList();
			foreach (var (_, alias) in pares) resultado.Columns.Add(alias);
			foreach (var r in renglones) resultado.Rows.Add(pares.Select(p => r[p.origen]).ToArray());
			return resultado;
		}

		public int ExecuteCommand(string sql)
		{
			Consultas.Add(sql);
			Match m;
			// These patterns are matched without trimming, so the SQL must begin exactly with the
			// keyword. DELETE marks the matching rows, and AcceptChanges then removes them from
			// the table before returning their count.
			if ((m = Regex.Match(sql, @"^DELETE FROM (?<t>\w+) WHERE (?<w>.+)$")).Success)
			{
				var borrar = Tablas[m.Groups["t"].Value].Select(m.Groups["w"].Value);
				foreach (var r in borrar) r.Delete();
				Tablas[m.Groups["t"].Value].AcceptChanges();
				return borrar.Length;
			}
			// Only one column can be set, to a single-quoted value, and doubled quotes are turned
			// back into one.
			if ((m = Regex.Match(sql, @"^UPDATE (?<t>\w+) SET (?<c>\w+) = '(?<v>.*?)' WHERE (?<w>.+)$")).Success)
			{
				var cambiar = Tablas[m.Groups["t"].Value].Select(m.Groups["w"].Value);
				foreach (var r in cambiar) r[m.Groups["c"].Value] = m.Groups["v"].Value.Replace("''", "'");
				return cambiar.Length;
			}
			if ((m = Regex.Match(sql, @"^INSERT INTO (?<t>\w+) \((?<c>.+?)\) VALUES \((?<v>.+)\)$")).Success)
			{
				var tabla = Tablas[m.Groups["t"].Value];
				var r = tabla.NewRow();
				// Collects the single-quoted literals in order, allowing doubled quotes inside.
				// These values are paired with the column list by position.
				var valores = Regex.Matches(m.Groups["v"].Value, "'((?:[^']|'')*)'").Cast<Match>().Select(v => v.Groups[1].Value.Replace("''", "'")).ToList();
				foreach (var (c, i) in m.Groups["c"].Value.Split(',').Select((c, i) => (c.Trim(), i)))
					if (tabla.Columns.Contains(c)) r[c] = valores[i];
				tabla.Rows.Add(r);
				return 1;
			}
			throw new NotSupportedException(sql);
		}

		public DataRow GetDataRow(string sql) => GetDataTable(sql).AsEnumerable().FirstOrDefault();
		public IList<DataRow> GetDataRows(string sql) => GetDataTable(sql).AsEnumerable().ToList();
		/// <summary>
		/// Converts the first cell of the first row. An empty result throws when indexing Rows[0].
		/// </summary>
		public T GetEscalar<T>(string sql) where T : IConvertible => (T)Convert.ChangeType(GetDataTable(sql).Rows[0][0], typeof(T));
		public DataSet GetDataSet(string sql) { var ds = new DataSet(); ds.Tables.Add(GetDataTable(sql).Copy()); return ds; }
		public DbDataReader GetDataReader(string sql) => GetDataTable(sql).CreateDataReader();
		/// <summary>
		/// The command behaviour is ignored.
		/// </summary>
		public DbDataReader GetDataReader(string sql, CommandBehavior commandBehavior) => GetDataReader(sql);
		public void CheckAccesoDeBaseDeDatos() { }
		public void ExisteBaseDatos() { }
		public MotorDbProperties GetMotorDbProperties() => throw new NotSupportedException();
	}
}
