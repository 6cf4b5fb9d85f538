/*
 * Exercises the security layer against in-memory data: users, companies, permissions and roles
 * read from a MotorEnMemoria dictionary, user tokens, process availability under a license
 * certificate, company state and version checks, company parameters, and the SQL Server engine's
 * connection handling. Helper builders make fresh fixtures for each test, so no test sees
 * another's tokens or rows. Private static checks of GestorDeAccesosEmp are reached through
 * reflection. A fake ADO.NET connection and command record the database each command runs in, so a
 * test can verify where commands land after the access check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using AstorCli;
using CAPATAZ;
using Autofac;
using CAPATAZ.Exceptions;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Datos;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Infraestructura.Seguridad;
using CAPATAZ.Infraestructura.Seguridad.Autenticacion;
using CAPATAZ.Infraestructura.Seguridad.Autorizacion;
using CAPATAZ.Modelo.Infraestructura;
using Margarita.Modelo;
using Xunit;
using ZalteRex.Torbevan.Negocio;

namespace Capataz.Tests
{
	public class SeguridadTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so Maquina.Prepara runs before every test
		/// method.
		/// </summary>
		public SeguridadTests() => Maquina.Prepara();

		// Un Diccionario de Tango con dos usuarios, tres empresas, sus permisos y roles.
		static MotorEnMemoria Diccionario()
		{
			var dicc = new MotorEnMemoria();
			var usuarios = dicc.Tabla("USUARIO", "IDUsuario", "NombreUsuario", "NombreCompleto", "DominioCuenta", "Email", "UsuarioDeRed", "IDEmpresa");
			usuarios.Rows.Add(1, "juan", "Juan Pérez", "FABRICA", "juan@fabrica", "S", 10);
			// Ana has an empty domain, "N" as network flag and a null default company, the
			// counterpart to Juan in the user assertions.
			usuarios.Rows.Add(2, "ana", "Ana Gómez", "", "ana@fabrica", "N", DBNull.Value);
			var empresas = dicc.Tabla("EMPRESA", "IDEmpresa", "NombreEmpresa", "NombreBD", "NombreServidor", "Habilitada");
			empresas.Rows.Add(10, "Fábrica", "FABRICA", "SRV", "S");
			empresas.Rows.Add(20, "Depósito", "DEPOSITO", "SRV", "S");
			empresas.Rows.Add(30, "Ajena", "AJENA", "SRV", "S");
			var permisos = dicc.Tabla("PERMISO", "IDEmpresa", "IDRol", "IDUsuario");
			// Juan holds permissions in companies 10 and 20 and Ana only in 20. Company 30 appears
			// in no PERMISO row, which is why access to it fails later.
			permisos.Rows.Add(10, 100, 1);
			permisos.Rows.Add(20, 200, 1);
			permisos.Rows.Add(20, 200, 2);
			var roles = dicc.Tabla("ROL", "IDRol", "NombreRol", "Descripcion", "AccesoTotal");
			// Role 100 has total access ("S"); role 200 reaches only STMOV01 through its
			// ROLPROCESO row, so Ana can run STMOV01 but not PCMOV01.
			roles.Rows.Add(100, "Administrador", "Todo", "S");
			roles.Rows.Add(200, "Stock", "Movimientos de stock", "N");
			dicc.Tabla("ROLPROCESO", "IDRol", "CodigoProceso").Rows.Add(200, "STMOV01");
			return dicc;
		}

		/// <summary>
		/// License info with category PLUS and version 21.10, which the token later reports as
		/// Version(21, 10).
		/// </summary>
		static LogOn LogOnTango() => new LogOn { LicenseInfo = new LicenseInfo { Categoria = "PLUS", Version = "21.10" } };

		/// <summary>
		/// Each call gives an independent manager with no current token, reading Usuario rows from
		/// the given dictionary.
		/// </summary>
		static GestorDeAutenticacion Autenticacion(MotorEnMemoria dicc) =>
			new GestorDeAutenticacion(new GestorDeUsuarios(new CrudReadDicc<Usuario>(dicc)), LogOnTango());

		/// <summary>
		/// Certificate manager stub that returns the certificate passed in, so a test chooses the
		/// licensed edition.
		/// </summary>
		class CertificadosDePrueba : GestorDeCertificadosDeLicencia
		{
			readonly CertificadoDeLicencia certificado;
			public CertificadosDePrueba(CertificadoDeLicencia certificado) => this.certificado = certificado;
			public override CertificadoDeLicencia GetCertificado() => certificado;
		}

		/// <summary>
		/// Certificate for the product registered under the edition code, with a fixed Cloud key
		/// and no processes; the type defaults to Definitiva.
		/// </summary>
		static CertificadoDeLicencia Certificado(string edicion, TipoDeLicencia tipo = TipoDeLicencia.Definitiva) =>
			new CertificadoDeLicencia(GestorProductos.GetProducto(edicion), new LlaveCz("A12-3456", TipoDeLlave.Cloud), tipo, new ProcesoCz[0]);

		/// <summary>
		/// Invokes a non-public static method of GestorDeAccesosEmp by name. Reflection wraps
		/// whatever the method throws in TargetInvocationException; rethrowing the inner exception
		/// lets Assert.Throws match the real type.
		/// </summary>
		static object Privado(string metodo, params object[] argumentos)
		{
			try
			{
				// GetMethod returns null for an unknown name, and the call then fails with
				// NullReferenceException instead of reaching the method.
				return typeof(GestorDeAccesosEmp).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, argumentos);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		[Fact]
		public void Procesos_disponibles_en_la_licencia_y_autorizacion_del_usuario()
		{
			// The certificate from the container does not license PCMOV01, so EstaDisponible
			// throws; with a CZIND certificate the same process passes.
			var proceso = GestorDeProcesos.GetFromCodigo("PCMOV01");
			Assert.Throws<PrestacionNoDisponibleEnlaLicenciaException>(() => AFac.Resolve<GestorDeProcesos>().EstaDisponible(proceso));

			var procesos = new GestorDeProcesos(new CertificadosDePrueba(Certificado("CZIND")));
			procesos.EstaDisponible(proceso);
			// IYARC01 exists but is outside CZIND; the message names the edition and the process
			// code.
			var ex = Assert.Throws<PrestacionNoDisponibleEnlaLicenciaException>(() => procesos.EstaDisponible(GestorDeProcesos.GetFromCodigo("IYARC01")));
			Assert.Contains("CAPATAZ Industrias Plus.", ex.Message);
			Assert.Contains("Código del proceso: IYARC01", ex.Message);
			// An unknown code yields null rather than an exception.
			Assert.Null(GestorDeProcesos.GetFromCodigo("NOEXISTE"));

			var autenticacion = Autenticacion(Diccionario());
			// The test expects HayAcceso to follow the current token, so each NewUserToken below
			// switches whose roles are checked.
			var autorizacion = new GestorDeAutorizacion(autenticacion, procesos);
			autenticacion.NewUserToken(new Login("juan"));
			Assert.True(autorizacion.HayAcceso(proceso));
			autenticacion.NewUserToken(new Login("ana"));
			Assert.True(autorizacion.HayAcceso(GestorDeProcesos.GetFromCodigo("STMOV01")));
			Assert.False(autorizacion.HayAcceso(proceso));
			// The license check still applies: MAMOV01 throws instead of returning false.
			Assert.Throws<PrestacionNoDisponibleEnlaLicenciaException>(() => autorizacion.HayAcceso(GestorDeProcesos.GetFromCodigo("MAMOV01")));
		}

		[Fact]
		public void Usuarios_empresas_y_permisos_del_Diccionario_y_el_token_del_usuario()
		{
			var dicc = Diccionario();
			var usuarios = new GestorDeUsuarios(new CrudReadDicc<Usuario>(dicc));
			var juan = usuarios.GetUsuario("juan");
			Assert.Equal(1, juan.Id);
			Assert.Equal("Juan Pérez", juan.NombreCompleto);
			Assert.True(juan.DeRed);
			Assert.Equal(10, juan.IdEmpresaPredeterminada);
			// Companies come back as 10 then 20; 30 is left out because juan has no PERMISO row
			// for it.
			Assert.Equal(new[] { "Fábrica", "Depósito" }, usuarios.GetEmpresas("juan").Select(e => e.Nombre));
			Assert.True(juan.Permisos.First().Rol.AccesoTotal);
			// The quote is doubled inside the SQL literal recorded by the dictionary, so o'brien
			// is searched as 'o''brien' and finds nobody.
			Assert.Null(usuarios.GetUsuario("o'brien"));
			Assert.Contains("T1.NombreUsuario = 'o''brien'", dicc.Consultas.Last());

			var autenticacion = Autenticacion(dicc);
			// A fresh manager has no token yet.
			Assert.Throws<InvalidOperationException>(() => autenticacion.GetUserToken());
			// Surrounding spaces in the login are trimmed: " juan " logs in as juan.
			var token = autenticacion.NewUserToken(new Login(" juan "));
			Assert.Same(token, autenticacion.GetUserToken());
			Assert.Equal("juan", token.Usuario.Nombre);
			Assert.Equal(TipoToken.Working, token.TipoToken);
			Assert.Equal(new Version(21, 10), token.CertificadoDeLicenciaTg.VersionDeLicencia);
			Assert.Equal("Diccionario_101_2", token.Diccionario.NombreDb);
			// A failed login throws and also drops the previous token, so GetUserToken fails
			// again.
			Assert.Throws<EntidadInexistenteException<Usuario>>(() => autenticacion.NewUserToken(new Login("nadie")));
			Assert.Throws<InvalidOperationException>(() => autenticacion.GetUserToken());

			// Logs in again because the failed login cleared the token.
			autenticacion.NewUserToken(new Login("juan"));
			var empresas = new GestorDeEmpresas(autenticacion, new CrudReadDicc<Empresa>(dicc));
			// No company has been read yet, so there is no last company.
			Assert.Throws<InvalidOperationException>(() => empresas.GetUltimaEmpresa());
			Assert.Equal("Depósito", empresas.GetEmpresa(20).Nombre);
			// Reading a company by id records it as the last one.
			Assert.Equal(20, empresas.GetUltimaEmpresa().Id);
			Assert.Equal(10, empresas.GetEmpresaFromDbName("FABRICA").Id);
			Assert.Equal(10, empresas.GetEmpresa("Fábrica").Id);
			Assert.Equal(new[] { 10, 20 }, empresas.GetEmpresas().Select(e => e.Id));
			// The same company read by id and by database name compares equal; two different ones
			// differ.
			Assert.Equal(empresas.GetEmpresa(10), empresas.GetEmpresaFromDbName("FABRICA"));
			Assert.NotEqual(new Empresa { Id = 1, Nombre = "Norte" }, new Empresa { Id = 2, Nombre = "Sur" });
			Assert.Throws<EntidadInexistenteException<Empresa>>(() => empresas.GetEmpresa(99));
			Assert.Throws<EntidadInexistenteException<Empresa>>(() => empresas.GetEmpresaFromDbName("NADA"));
			// Company 30 exists but juan lacks permission. Failed reads leave the last company at
			// 10, the last successful read.
			Assert.Contains("no posee permiso", Assert.Throws<InvalidOperationException>(() => empresas.GetEmpresa(30)).Message);
			Assert.Equal(10, empresas.GetUltimaEmpresa().Id);

			var permisos = new GestorDePermisos(autenticacion);
			permisos.CheckPermisoEmpresa(10);
			// CheckPermisoEmpresa throws a plain Exception whose message carries the company id.
			Assert.Contains("Id: 30", Assert.Throws<Exception>(() => permisos.CheckPermisoEmpresa(30)).Message);
		}

		[Fact]
		public void El_certificado_de_licencia_lo_niega_el_servidor_y_sus_controles_siguen_en_pie()
		{
			// The container's certificate manager throws with the license key in its message, so
			// the other tests supply certificates themselves.
			var ex = Assert.Throws<PrestacionNoDisponibleEnlaLicenciaException>(() => AFac.Resolve<GestorDeCertificadosDeLicencia>().GetCertificado());
			Assert.Contains("A12-3456", ex.Message);

			var empresa = new Empresa { Nombre = "Fábrica" };
			var tango = new CertificadoDeLicenciaTg(LogOnTango());
			Assert.Contains("Revisar Tests", Assert.Throws<NotImplementedException>(() => Privado("CheckEdicionSql", tango, empresa, Certificado("CZIND"))).Message);

			// Version 15 passes ValidaVersionSql; 10.50 throws with MS-SQL 2012 in the message.
			var gratis = new MotorDbProperties { StringVersion = "15.0.2000.5", IsFree = true };
			var paga = new MotorDbProperties { StringVersion = "15.0.2000.5", Edition = "Standard Edition" };
			Privado("ValidaVersionSql", gratis);
			Assert.Contains("MS-SQL 2012", Assert.Throws<Exception>(() => Privado("ValidaVersionSql", new MotorDbProperties { StringVersion = "10.50.1600.1" })).Message);
			// CheckMotorDbNotFree passes for the free engine and throws for Standard Edition,
			// naming that edition.
			Privado("CheckMotorDbNotFree", gratis);
			Assert.Contains("Standard Edition", Assert.Throws<Exception>(() => Privado("CheckMotorDbNotFree", paga)).Message);
			// With the CZIND product, CheckTangoNotGold passes for PLUS and throws for both Gold
			// and X-Plus.
			Privado("CheckTangoNotGold", tango, GestorProductos.GetProducto("CZIND"));
			var gold = new CertificadoDeLicenciaTg(new LogOn { LicenseInfo = new LicenseInfo { Categoria = "Gold", Version = "21.10" } });
			var xplus = new CertificadoDeLicenciaTg(new LogOn { LicenseInfo = new LicenseInfo { Categoria = "X-Plus", Version = "21.10" } });
			Assert.Throws<Exception>(() => Privado("CheckTangoNotGold", gold, GestorProductos.GetProducto("CZIND")));
			Assert.Throws<Exception>(() => Privado("CheckTangoNotGold", xplus, GestorProductos.GetProducto("CZIND")));
		}

		[Fact]
		public void Entrar_a_una_empresa_pide_usuario_y_revisa_estado_y_versiones()
		{
			var accesos = AFac.U.Resolve<IGestorDeAccesosEmp>();
			Assert.Same(accesos, AFac.U.Resolve<IGestorDeAccesosEmp>());
			// With no logged-in user, both a company token and the company parameters fail with
			// "logueado". ToString includes inner exceptions, so the text is found anywhere in the
			// chain.
			Assert.Contains("logueado", Assert.Throws<InvalidOperationException>(() => accesos.NewCompanyToken(10)).Message);
			Assert.Contains("logueado", Assert.ThrowsAny<Exception>(() => AFac.E.Resolve<GestorParametrosEmpresa>()).ToString());

			var exe = Config.VersionCapatazExe;
			// Sets the company to the given database version and runs SeteaEstado on a fake
			// engine. Queries mentioning CZAS3 answer with integrada, every other query with
			// !desintegrada, and a false answer is an empty table.
			EstadoDeEmpresa Estado(string version, bool integrada, bool desintegrada)
			{
				var empresa = new Empresa { Nombre = "Fábrica", NombreDb = "FABRICA" };
				empresa.SetVersionDbCapataz(new Version(version));
				var motor = new MotorEnMemoria
				{
					Otras = sql => Tabla(sql.Contains("CZAS3") ? integrada : !desintegrada)
				};
				Privado("SeteaEstado", empresa, motor);
				return empresa.Estado;
			}
			// Matching the executable's major.minor.build with CZAS3 present gives Integrada. A
			// higher build gives ReleaseSuperior, a higher minor VersionSuperior. Version 1.0.0
			// gives NoIntegrada without CZAS3 and Desintegrada when the other query has no rows.
			// 0.9.0 gives Convertir.
			Assert.Equal(EstadoDeEmpresa.Integrada, Estado($"{exe.Major}.{exe.Minor}.{exe.Build}", true, false));
			Assert.Equal(EstadoDeEmpresa.NoIntegrada, Estado("1.0.0", false, false));
			Assert.Equal(EstadoDeEmpresa.Desintegrada, Estado("1.0.0", true, true));
			Assert.Equal(EstadoDeEmpresa.ReleaseSuperior, Estado($"{exe.Major}.{exe.Minor}.{exe.Build + 1}", true, false));
			Assert.Equal(EstadoDeEmpresa.VersionSuperior, Estado($"{exe.Major}.{exe.Minor + 1}.0", true, false));
			Assert.Equal(EstadoDeEmpresa.Convertir, Estado("0.9.0", true, false));

			var empresaConvertir = new Empresa { Nombre = "Fábrica", Estado = EstadoDeEmpresa.Convertir };
			// CheckEstado throws for Convertir and returns quietly for Integrada.
			Assert.Contains("debe ser CONVERTIDA", Assert.Throws<Exception>(() => GestorDeAccesosEmp.CheckEstado(empresaConvertir)).Message);
			GestorDeAccesosEmp.CheckEstado(new Empresa { Estado = EstadoDeEmpresa.Integrada });

			// Queries naming CZVERSIONES answer with the string "2110120", others with the int
			// 2010. The test expects SetVersiones to turn them into 21.10.120 and 20.10.
			var versiones = new MotorEnMemoria { Otras = sql => Tabla(sql.Contains("CZVERSIONES") ? (object)"2110120" : 2010) };
			var conVersiones = new Empresa();
			Privado("SetVersiones", conVersiones, versiones);
			Assert.Equal(new Version(21, 10, 120), conVersiones.VersionDbCapataz);
			Assert.Equal(new Version(20, 10), conVersiones.VersionDbAxoft);

			var token = Autenticacion(Diccionario()).NewUserToken(new Login("juan"));
			// With a Demo certificate, CheckVersionAx returns even for a company without versions.
			// With a definitive one and the versioned company, it throws with "Incoherencia".
			GestorDeAccesosEmp.CheckVersionAx(token, new Empresa(), Certificado("CZIND", TipoDeLicencia.Demo));
			Assert.Contains("Incoherencia", Assert.Throws<Exception>(() => GestorDeAccesosEmp.CheckVersionAx(token, conVersiones, Certificado("CZIND"))).Message);
		}

		// Una tabla de un solo valor, o sin renglones si el valor es false.
		static DataTable Tabla(object valor)
		{
			// The column takes the value's type, so string and int answers keep it.
			var tabla = new DataTable();
			tabla.Columns.Add("valor", valor.GetType());
			// false leaves the column but no rows, which SeteaEstado sees as an empty result.
			if (!Equals(valor, false)) tabla.Rows.Add(valor);
			return tabla;
		}

		[Fact]
		public void Parametros_de_la_empresa_en_su_tabla_CZPARAMETROS()
		{
			var baseEmpresa = new MotorEnMemoria();
			// The table starts with one entry, EMPRESA_ALTERNATIVA/NOMBRE_DB = DEPOSITO; the STOCK
			// section does not exist yet.
			baseEmpresa.Tabla("CZPARAMETROS", "Seccion", "Entrada", "Valor", "TipoValor", "Comentario").Rows.Add("EMPRESA_ALTERNATIVA", "NOMBRE_DB", "DEPOSITO", "", "");
			// A private Autofac container supplies the reader/writer over the in-memory database,
			// so the parameters resolve without any login.
			var builder = new ContainerBuilder();
			builder.RegisterInstance(new ReaderWriterStringFromDb(baseEmpresa)).As<IReaderWriterStringFromDb>();
			builder.RegisterType<GestorParametrosEmpresa>();
			var parametros = builder.Build().Resolve<GestorParametrosEmpresa>();

			Assert.Equal("DEPOSITO", parametros.Read("EMPRESA_ALTERNATIVA", "NOMBRE_DB"));
			// A missing entry returns the default passed, 30.
			Assert.Equal(30, parametros.ReadNumber("STOCK", "DIAS", 30));
			parametros.WriteNumber("STOCK", "DIAS", 45);
			Assert.Equal(45, parametros.ReadNumber("STOCK", "DIAS"));
			// A value with an apostrophe is written and read back unchanged.
			parametros.Write("STOCK", "NOTA", "d'Oro");
			Assert.Equal("d'Oro", parametros.Read("STOCK", "NOTA"));
			Assert.True(parametros.HasSection("STOCK"));
			parametros.DeleteEntry("STOCK", "NOTA");
			Assert.False(parametros.HasEntry("STOCK", "NOTA"));
			// DeleteSection returns 1, with only DIAS left in STOCK after NOTA was removed.
			Assert.Equal(1, parametros.DeleteSection("STOCK"));
			Assert.False(parametros.HasSection("STOCK"));
		}

		/// <summary>
		/// Exposes the protected connection string that MotorMsSql builds for user ZENVEFEN.
		/// </summary>
		class MotorVisible : MotorMsSql
		{
			public MotorVisible(IBaseDeDatos db) : base(db, "ZENVEFEN", "clave") { }
			public string Cadena => GenConnectionString();
		}

		// Conexión que anota en qué base corre cada comando; un "USE [master]" la deja en master, como en SQL Server.
		class ConexionQueAnota : DbConnection
		{
			/// <summary>
			/// Set from Initial Catalog on Open, then changed by ChangeDatabase or by a command
			/// containing USE [master].
			/// </summary>
			string baseActual;
			ConnectionState estado;
			public readonly List<string> Bases = new List<string>();
			public string[] AccesoDeLaBase = { "MULTI_USER", "OFF" }; // fila de sys.databases
			public override string ConnectionString { get; set; }
			public override string Database => baseActual;
			public override string DataSource => "";
			public override string ServerVersion => "";
			public override ConnectionState State => estado;
			public bool Liberada;
			/// <summary>
			/// Records disposal so a test can tell whether a connection handed back is still
			/// usable.
			/// </summary>
			protected override void Dispose(bool disposing) { Liberada = true; base.Dispose(disposing); }
			/// <summary>
			/// Takes Initial Catalog from the connection string as the current database; the
			/// builder's indexer throws if that key is absent.
			/// </summary>
			public override void Open() { estado = ConnectionState.Open; baseActual = new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Initial Catalog"].ToString(); }
			public override void Close() => estado = ConnectionState.Closed;
			public override void ChangeDatabase(string databaseName) => baseActual = databaseName;
			protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
			protected override DbCommand CreateDbCommand() => new Comando { Conexion = this };

			/// <summary>
			/// Records the current database before acting, so each entry shows where the command
			/// ran; USE [master] only affects later commands. Every command answers with one
			/// OptionName/Current_Setting row taken from AccesoDeLaBase.
			/// </summary>
			internal DataTable Corre(string sql)
			{
				Bases.Add(baseActual);
				if (sql.Contains("USE [master]")) baseActual = "master";
				var tabla = new DataTable();
				tabla.Columns.Add("OptionName");
				tabla.Columns.Add("Current_Setting");
				tabla.Rows.Add(AccesoDeLaBase);
				return tabla;
			}
		}

		/// <summary>
		/// Forwards every execution to its ConexionQueAnota. Assigning DbConnection is ignored, and
		/// there is no parameter collection.
		/// </summary>
		class Comando : DbCommand
		{
			internal ConexionQueAnota Conexion;
			public override string CommandText { get; set; }
			public override int CommandTimeout { get; set; }
			public override CommandType CommandType { get; set; }
			public override bool DesignTimeVisible { get; set; }
			public override UpdateRowSource UpdatedRowSource { get; set; }
			protected override DbConnection DbConnection { get => Conexion; set { } }
			protected override DbParameterCollection DbParameterCollection => null;
			protected override DbTransaction DbTransaction { get; set; }
			public override void Cancel() { }
			public override void Prepare() { }
			protected override DbParameter CreateDbParameter() => throw new NotSupportedException();
			/// <summary>
			/// The table always has one row, so ExecuteNonQuery reports 1; ExecuteScalar records
			/// the command and returns 0 for any query.
			/// </summary>
			public override int ExecuteNonQuery() => Conexion.Corre(CommandText).Rows.Count;
			public override object ExecuteScalar() { Conexion.Corre(CommandText); return 0; }
			protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Conexion.Corre(CommandText).CreateDataReader();
		}

		/// <summary>
		/// Engine whose factory hands out one recording connection for every connection string,
		/// with a bare data adapter.
		/// </summary>
		class MotorQueAnota : MotorMsSql
		{
			class Adaptador : DbDataAdapter { }
			public readonly ConexionQueAnota Conexion = new ConexionQueAnota();
			public MotorQueAnota(IBaseDeDatos db, string user = "ZENVEFEN", string pass = "clave") : base(db, user, pass) { }
			/// <summary>
			/// Exposes the protected TryConnection with the fixed user and password.
			/// </summary>
			public bool Conecta(out MotorDb motor) => TryConnection("ZENVEFEN", "clave", out motor);
			/// <summary>
			/// The single connection is reused, so Bases accumulates across every command this
			/// engine runs.
			/// </summary>
			protected override DbConnection DbConnectionFactory(string connectionString) { Conexion.ConnectionString = connectionString; return Conexion; }
			protected override DbDataAdapter GetDbDataAdapter() => new Adaptador();
		}

		[Fact]
		public void Tras_el_control_de_acceso_los_comandos_corren_en_la_base_del_motor()
		{
			var motor = new MotorQueAnota(new Empresa { NombreDb = "FABRICA", NombreServer = "127.0.0.1,1" });
			// The check and the scalar query run three commands in all, and the test expects each
			// to start in FABRICA, not master.
			motor.CheckAccesoDeBaseDeDatos();
			motor.GetEscalar<int>("SELECT VERSION FROM VERSION");
			Assert.Equal(new[] { "FABRICA", "FABRICA", "FABRICA" }, motor.Conexion.Bases);
			// The connected engine's connection must not have been disposed on return.
			Assert.True(motor.Conecta(out var conectado));
			Assert.False(((MotorQueAnota)conectado).Conexion.Liberada);

			// A SINGLE_USER row makes the check fail with a message naming the database and the
			// mode.
			motor.Conexion.AccesoDeLaBase = new[] { "SINGLE_USER", "ON" };
			var error = Assert.Throws<FalloDeConexionException>(() => motor.CheckAccesoDeBaseDeDatos());
			Assert.Equal("La Base de Datos 'FABRICA' está en uso exclusivo (SINGLE_USER).", error.Message);
		}

		[Fact]
		public void Motor_SQL_Server_cadena_de_conexion_y_falla_sin_servidor()
		{
			var empresa = new Empresa { NombreDb = "FABRICA", NombreServer = "127.0.0.1,1" };
			var motor = new MotorVisible(empresa);
			// Parses the generated string back so each key can be checked.
			var cadena = new System.Data.SqlClient.SqlConnectionStringBuilder(motor.Cadena);
			Assert.Equal("127.0.0.1,1", cadena.DataSource);
			Assert.Equal("FABRICA", cadena.InitialCatalog);
			Assert.Equal("ZENVEFEN", cadena.UserID);
			Assert.Equal("CAPATAZ", cadena.ApplicationName);
			Assert.True(cadena.MultipleActiveResultSets);
			Assert.Equal(ZenvefenDatos.ZENVEFENConnectionTimeout, cadena.ConnectTimeout);

			// Setting 61 is not kept: the property reads 10 afterwards.
			ZenvefenDatos.ZENVEFENConnectionTimeout = 61;
			Assert.Equal(10, ZenvefenDatos.ZENVEFENConnectionTimeout);
			ZenvefenDatos.ZENVEFENConnectionTimeout = 2;
			try
			{
				// Constructor parameters let the container build the engine for this company, user
				// and password.
				var resuelto = AFac.R.Resolve<MotorMsSql>(new TypedParameter(typeof(IBaseDeDatos), empresa), new NamedParameter("user", "ZENVEFEN"), new NamedParameter("pass", "clave"));
				Assert.Same(empresa, resuelto.BaseDeDatos);
				Assert.Throws<FalloDeConexionException>(() => resuelto.CheckAccesoDeBaseDeDatos());
			}
			finally
			{
				ZenvefenDatos.ZENVEFENConnectionTimeout = 10;
			}

			var propiedades = new DataTable();
			foreach (var c in new[] { "EngineEdition", "Edition", "StringVersion", "IsFree" }) propiedades.Columns.Add(c);
			// MapTo converts the string cells: "True" becomes a bool and the version string a
			// four-part Version.
			var p = propiedades.Rows.Add("4", "Express Edition (64-bit)", "15.0.2000.5", "True").MapTo<MotorDbProperties>();
			Assert.True(p.IsFree);
			Assert.Equal(new Version(15, 0, 2000, 5), p.ProductVersion);
			Assert.Equal("Express Edition (64-bit)", p.Edition);
		}
	}
}
