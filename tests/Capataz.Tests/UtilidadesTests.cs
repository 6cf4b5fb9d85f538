using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using AstorCli;
using CAPATAZ;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Sistema;
using CAPATAZ.Infraestructura.Utils;
using CAPATAZ.Modelo.Infraestructura;
using caplogon;
using Xunit;

namespace Capataz.Tests
{
	public class UtilidadesTests
	{
		[Fact]
		public void Versiones_desde_textos_con_y_sin_puntos()
		{
			// Seven digits without separators split as two, two and three digits, so 2110120
			// becomes 21.10.120. Shorter inputs give 1.23 and 21.1.0, a blank gives 0.0 and nine
			// digits throw.
			Assert.Equal(new Version(21, 10, 120), VersionHelper.GetVersionFromString("2110120"));
			Assert.Equal(new Version(19, 10), VersionHelper.GetVersionFromString("19.10"));
			Assert.Equal(new Version(19, 10, 5), VersionHelper.GetVersionFromString("19-10-5"));
			Assert.Equal(new Version(1, 23), VersionHelper.GetVersionFromString("123"));
			Assert.Equal(new Version(21, 1, 0), VersionHelper.GetVersionFromString("21010"));
			Assert.Equal(new Version(0, 0), VersionHelper.GetVersionFromString(" "));
			Assert.Throws<ArgumentException>(() => VersionHelper.GetVersionFromString("123456789"));
			// SonMismaVersion is expected to ignore the build number but not the minor: 21.10.1
			// and 21.10.7 match, while 21.10 and 21.11 do not.
			Assert.True(VersionHelper.SonMismaVersion(new Version(21, 10, 1), new Version(21, 10, 7)));
			Assert.False(VersionHelper.SonMismaVersion(new Version(21, 10), new Version(21, 11)));
			Assert.Equal(new Version(21, 10, 120), 2110120.ToVersion());
		}

		/// <summary>
		/// Recursive node for the depth tests; Vacio is never set and Color is an enum, so the
		/// output shows both how nulls are skipped and how enums are written.
		/// </summary>
		class Nodo
		{
			public string Nombre { get; set; }
			public Nodo Hijo { get; set; }
			public Nodo Vacio { get; set; }
			public List<Nodo> Hijos { get; set; }
			public ConsoleColor Color { get; set; }
		}

		[Fact]
		public void Json_con_limite_de_profundidad_y_sin_objetos_vacios()
		{
			var raiz = new Nodo { Nombre = "1", Hijo = new Nodo { Nombre = "2", Hijo = new Nodo { Nombre = "3", Hijo = new Nodo { Nombre = "4" } } } };

			// At depth 2 the third node is cut and written as null, while properties that were
			// already null (Vacio, Hijos) are left out and the enum default is written by name as
			// "Black".
			Assert.Equal("{\"Nombre\":\"1\",\"Hijo\":{\"Nombre\":\"2\",\"Hijo\":null,\"Color\":\"Black\"},\"Color\":\"Black\"}", raiz.ToJson(2));
			Assert.Contains("\"Nombre\":\"4\"", raiz.ToJson());
			Assert.Equal("{\"Nombre\":\"1\",\"Hijo\":null,\"Color\":\"Black\"}", raiz.ToJson(1));
			raiz.Hijos = new List<Nodo> { new Nodo(), new Nodo() };
			// The list of two new nodes shows up at depth 1 as an empty array, not as null.
			Assert.Equal("{\"Nombre\":\"1\",\"Hijo\":null,\"Hijos\":[],\"Color\":\"Black\"}", raiz.ToJson(1));
			// An object with no properties inside an array is dropped, and only the one with Texto
			// stays.
			Assert.Equal("{\"Etiquetas\":[{\"Texto\":\"x\"}]}", new { Etiquetas = new object[] { new object(), new { Texto = "x" } } }.ToJson());

			// ToJson(true) keeps all four levels, so the round trip through GetObjectFromJson
			// reaches node 4; a null input returns null.
			var deJson = raiz.ToJson(true).GetObjectFromJson<Nodo>();
			Assert.Equal("4", deJson.Hijo.Hijo.Hijo.Nombre);
			Assert.Null(JsonHelper.GetObjectFromJson<Nodo>(null));
		}

		[Fact]
		public void Funciones_de_texto_y_archivos_al_estilo_VFP()
		{
			// Left and Right take that many characters from each end; Left(0) gives an empty
			// string and Right on null returns null.
			Assert.Equal("CA", "CAPATAZ".Left(2));
			Assert.Equal("TAZ", "CAPATAZ".Right(3));
			Assert.Equal("", "CAPATAZ".Left(0));
			Assert.Null(((string)null).Right(2));
			// AddBs trims trailing spaces before adding the backslash, and a blank string stays
			// empty instead of becoming a lone backslash.
			Assert.Equal(@"C:\CAPATAZ\", @"C:\CAPATAZ  ".AddBs());
			Assert.Equal("", " ".AddBs());
			Assert.Equal("CAPATAZ.EXE", "CAPATAZ".ForceExt("EXE"));
			Assert.Equal("Servidor", "sERVIDOR".ToProper());
			// FirstWord stops at the first separator, while LastWord takes the text after the last
			// one.
			Assert.Equal("clave", "clave=valor=x".FirstWord("="));
			Assert.Equal("Config", "CAPATAZ.Infraestructura.Config".LastWord('.'));
			// GetEnumValue maps an empty string to Ninguna and throws ArgumentException for an
			// unknown name. GetDescription may differ from the name (ARCHI for Archivos) or match
			// it (Gold).
			Assert.Equal("GOLD", "Gold".ToUpper().GetEnumValue<ZalteRex.Torbevan.Modelo.Enums.Categoria>().ToString().ToUpper());
			Assert.Equal(CAPATAZ.Modelo.SeccionesDelMenu.Ninguna, "".GetEnumValue<CAPATAZ.Modelo.SeccionesDelMenu>());
			Assert.Equal("ARCHI", CAPATAZ.Modelo.SeccionesDelMenu.Archivos.GetDescription());
			Assert.Equal("Gold", ZalteRex.Torbevan.Modelo.Enums.Categoria.Gold.GetDescription());
			Assert.Throws<ArgumentException>(() => "XX".GetEnumValue<CAPATAZ.Modelo.ModulosCz>());

			// The GUID name keeps the file unique in the shared temp folder.
			var archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
			"uno".ToNewFile(archivo);
			// StrToFile with true appends, while ToNewFile replaces the content and throws
			// IOException once the file is read-only.
			VFP.StrToFile("dos", archivo, true);
			Assert.Equal("unodos", File.ReadAllText(archivo));
			"tres".ToNewFile(archivo);
			Assert.Equal("tres", File.ReadAllText(archivo));
			File.SetAttributes(archivo, FileAttributes.ReadOnly);
			Assert.Throws<IOException>(() => "cuatro".ToNewFile(archivo));

			// A hundred calls must all give different strings, none containing '=' or '+'.
			var unicos = Enumerable.Range(0, 100).Select(_ => Tools.GetUniqueString()).ToList();
			Assert.Equal(100, unicos.Distinct().Count());
			Assert.DoesNotContain(unicos, u => u.Contains("=") || u.Contains("+"));
		}

		[Fact]
		public void Los_rastros_de_depuracion_van_a_su_archivo()
		{
			// The test expects the log under the temp folder's CAPATAZ\_Debug\<upper-cased module
			// name>, with a name ending in the test class name.
			DebugHelper.InitDebugTests(this);
			Trace.WriteLine("traza de la prueba");
			var archivos = Directory.GetFiles(Path.Combine(Path.GetTempPath(), "CAPATAZ", "_Debug", Process.GetCurrentProcess().MainModule.ModuleName.ToUpper()), "*UtilidadesTests.log");
			DebugHelper.RemoveListeners(GetType());

			Assert.Contains(archivos, a => File.ReadAllText(a).Contains("traza de la prueba"));
			// ProcessText is expected to carry an "Id:" label, and DomainText the app domain's
			// base directory.
			Assert.Contains("Id:", DebugHelper.ProcessText);
			Assert.Contains(AppDomain.CurrentDomain.BaseDirectory, DebugHelper.DomainText);
		}

		[Fact]
		public async Task La_red_se_comprueba_contra_este_equipo()
		{
			// A .invalid name is reserved and never resolves, so ping to it must fail.
			Assert.True(RedHelper.HayRed());
			Assert.True(RedHelper.HayPing("127.0.0.1"));
			Assert.True(await RedHelper.HayPingAsync(127, 1));
			Assert.False(RedHelper.HayPing("equipo.invalid"));

			// The static host list and hub URL are saved here so the finally block can put them
			// back for other tests.
			var hosts = RedHelper.HostsDeInternet;
			var url = RedHelper.UrlHubDeNotificaciones;
			// A local HttpListener on a free port answers exactly one request with status 200, and
			// IsAzureOnLineAsync is expected to reach it through UrlHubDeNotificaciones.
			var puerto = PuertoLibre();
			var listener = new HttpListener();
			listener.Prefixes.Add($"http://127.0.0.1:{puerto}/");
			listener.Start();
			var atiende = Task.Run(() => { var ctx = listener.GetContext(); ctx.Response.StatusCode = 200; ctx.Response.Close(); });
			try
			{
				RedHelper.HostsDeInternet = new[] { "equipo.invalid", "127.0.0.1" };
				RedHelper.UrlHubDeNotificaciones = $"127.0.0.1:{puerto}";
				Assert.True(RedHelper.HayInternet());
				Assert.True(await RedHelper.HayInternetAsync());
				Assert.True(await RedHelper.IsAzureOnLineAsync());
				// A second free port has no listener, so IsOnLineAsync must report false.
				Assert.False(await RedHelper.IsOnLineAsync($"http://127.0.0.1:{PuertoLibre()}/"));

				// With only the unresolvable host, HayInternet returns false and fills the message
				// through its ref parameter. The hub check also turns false with the same URL, so
				// it depends on the host list too.
				RedHelper.HostsDeInternet = new[] { "equipo.invalid" };
				string mErr = null;
				Assert.False(RedHelper.HayInternet(ref mErr));
				Assert.Equal("Parece no haber Conexión a Internet", mErr);
				Assert.False(await RedHelper.IsAzureOnLineAsync());
			}
			finally
			{
				RedHelper.HostsDeInternet = hosts;
				RedHelper.UrlHubDeNotificaciones = url;
				listener.Close();
			}
			// The responder is awaited after Close, so any failure from GetContext surfaces in
			// this test.
			await atiende;
		}

		/// <summary>
		/// Binding to port 0 lets the OS choose a free loopback port; it is released at once, so it
		/// is only likely to stay free for the caller.
		/// </summary>
		static int PuertoLibre()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			var puerto = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return puerto;
		}

		[Fact]
		public void Procesos_de_CAPATAZ_y_cierre_de_uno_por_su_id()
		{
			// After the child is killed, killing the same id again and killing id 0 must not
			// throw.
			var proceso = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false });
			ProcessesHelper.KillProcessFromId(proceso.Id);
			Assert.True(proceso.WaitForExit(5000));
			ProcessesHelper.KillProcessFromId(proceso.Id);
			ProcessesHelper.KillProcessFromId(0);
		}

		[Fact]
		public void Logon_y_licencia_de_Tango()
		{
			// Before any SetInstance call, reading the ZenvefenLogon instance throws and the
			// company temp path falls back to SinNombreDb.
			Maquina.Prepara();
			Assert.ThrowsAny<Exception>(() => ZenvefenLogon.Instance);
			Assert.Equal(Config.TempPathEmpresas + @"\SinNombreDb", Config.GetTempPathEmpresa());

			// VersionTg (text) and VersionDbAx (number) go through the same split as above, giving
			// 21.10.120 and 20.10.45; Login trims the spaces around the user name.
			var logon = new ul_logon { Usuario = " juan ", NombreDbAx = "EMPRESA_A", EmpresaAbierta = true, VersionTg = "2110120", VersionDbAx = 2010045 };
			ZenvefenLogon.SetInstance(logon);
			Assert.Equal(Config.TempPathEmpresas + @"\EMPRESA_A", Config.GetTempPathEmpresa());
			Assert.Equal(new Version(21, 10, 120), Config.VersionTg);
			Assert.Equal(new Version(20, 10, 45), Config.VersionDbTg);
			Assert.Equal("juan", new Login(logon).Usuario.Nombre);
			Assert.Throws<ArgumentNullException>(() => ZenvefenLogon.SetInstance(null));

			var axLogon = new LogOn
			{
				SystemDir = @"C:\TANGO", HLMachine = "SRVLLAVE",
				LicenseInfo = new LicenseInfo { Categoria = "Plus", Version = "21.10", MultiUser = true, Modules = "10003,10014" }
			};
			// Only Modules changes between certificates: this list gives COMPRAS, "10004,10023"
			// gives PROVEEDORES and an empty list gives the unknown text.
			var tg = new CertificadoDeLicenciaTg(axLogon);
			Assert.Equal(new Version(21, 10), tg.VersionDeLicencia);
			Assert.True(tg.EsPuntoDeVenta);
			Assert.False(tg.ConCotizador);
			Assert.Equal("COMPRAS", tg.Proveedores);
			Assert.Equal("SRVLLAVE", tg.ServidorDeLlave);
			// The certificate exposes the LogOn's own ActiveUser object, not another instance.
			Assert.Same(axLogon.ActiveUser, tg.Usuario);
			((LicenseInfo)axLogon.LicenseInfo).Modules = "10004,10023";
			Assert.Equal("PROVEEDORES", new CertificadoDeLicenciaTg(axLogon).Proveedores);
			((LicenseInfo)axLogon.LicenseInfo).Modules = "";
			Assert.Equal("DESCONOCIDO (NO P,M ni I)", new CertificadoDeLicenciaTg(axLogon).Proveedores);
		}
	}
}
