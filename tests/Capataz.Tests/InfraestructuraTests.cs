/*
 * Tests the desktop infrastructure: Autofac startup and its session scopes, parameter managers
 * over the Windows registry and INI files, and the Config paths, versions and daily password built
 * from them. The constructor runs Maquina.Prepara before each test, and Maquina supplies the
 * expected local, server and Tango paths and the key number. Registry and INI tests write under a
 * fresh GUID name so separate runs don't share entries. Sections are removed at the end, and the
 * returned counts are checked.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Utils;
using CAPATAZ.Modelo;
using CAPATAZ.Modelo.Infraestructura;
using Xunit;

namespace Capataz.Tests
{
	public class InfraestructuraTests
	{
		public InfraestructuraTests() => Maquina.Prepara();

		[Fact]
		public void El_arranque_registra_los_componentes_y_arma_los_scopes_de_la_sesion()
		{
			// The static Instance properties must be the same objects Autofac resolves, whichever
			// scope resolves them.
			Assert.Same(GestorParametrosEquipo.Instance, AFac.Singleton.Resolve<GestorParametrosEquipo>());
			Assert.Same(GestorParametrosWinUser.Instance, AFac.R.Resolve<GestorParametrosWinUser>());
			Assert.Same(GestorParametrosSistema.Instance, AFac.Resolve<GestorParametrosSistema>());
			Assert.Same(AFac.Resolve<GestorDeProcesos>(), AFac.Singleton.Resolve<GestorDeProcesos>());

			// The six scope properties must carry these tags in this order.
			Assert.Equal(new object[] { "CapatazSession", "UserSession", "CompanySession", "ProcessSession", "WorkflowSession", "ActivitySession" },
				new[] { AFac.C, AFac.U, AFac.E, AFac.P, AFac.W, AFac.R }.Select(s => s.Tag));

			var empresa = AFac.E;
			var actividad = AFac.R;
			var guid = AFac.ActivityGuid;
			// After KillCompanyScope, E and R must return new objects and ActivityGuid must
			// change, while two reads of U return the same object.
			AFac.KillCompanyScope();
			Assert.NotSame(empresa, AFac.E);
			Assert.NotSame(actividad, AFac.R);
			Assert.NotEqual(guid, AFac.ActivityGuid);
			Assert.Same(AFac.U, AFac.U);

			Assert.Same(GestorParametrosEquipo.Instance, AFac.ResolveWithParameters<GestorParametrosEquipo>());
		}

		[Fact]
		public void Los_gestores_de_parametros_solo_se_crean_por_Autofac()
		{
			// Building one directly, outside Autofac, throws, and the message names the class.
			var ex = Assert.Throws<InvalidOperationException>(() => new GestorParametrosWinUser(new GestorDeRegistryCurrentUser()));
			Assert.Contains("GestorParametrosWinUser", ex.Message);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void Parametros_en_el_registro(bool delEquipo)
		{
			// The same checks run against the machine-level manager and the user-level manager.
			GestorParametrosConSubSecciones gestor = delEquipo ? (GestorParametrosConSubSecciones)GestorParametrosEquipo.Instance : GestorParametrosWinUser.Instance;
			var seccion = @"SOFTWARE\ZENVEFEN\CAPATAZ\Pruebas\" + Guid.NewGuid().ToString("N");

			gestor.Write(seccion, "Texto", "hola");
			Assert.Equal("hola", gestor.Read(seccion, "Texto"));
			// A missing entry reads as "". A Read with a default writes that default, so the entry
			// exists afterwards. A boolean default of true is stored as "SI".
			Assert.Equal("", gestor.Read(seccion, "NoEsta"));
			Assert.Equal("porDefecto", gestor.Read(seccion, "Nueva", "porDefecto"));
			Assert.True(gestor.HasEntry(seccion, "Nueva"));
			Assert.True(gestor.ReadBoolean(seccion, "Activo", true));
			Assert.Equal("SI", gestor.Read(seccion, "Activo"));
			gestor.WriteBoolean(seccion, "Activo", false);
			Assert.False(gestor.ReadBoolean(seccion, "Activo"));
			Assert.Equal(7, gestor.ReadNumber(seccion, "Puestos", 7));
			gestor.WriteNumber(seccion, "Puestos", 12);
			Assert.Equal(12, gestor.ReadNumber(seccion, "Puestos"));
			// Non-numeric text such as "hola" reads as 0.
			Assert.Equal(0, gestor.ReadNumber(seccion, "Texto"));

			// A write tagged with an entity type goes to a subsection, so an untagged Read of the
			// same name finds nothing. That subsection shows up as "OTRAB", compared ignoring
			// case.
			gestor.Write(seccion, "Ultimo", TiposDeEntidad.OrdenDeTrabajo, "OT-1");
			Assert.Equal("OT-1", gestor.Read(seccion, "Ultimo", TiposDeEntidad.OrdenDeTrabajo));
			Assert.Equal("", gestor.Read(seccion, "Ultimo"));
			Assert.Equal("OTRAB", gestor.GetSubSections(seccion).Single(), ignoreCase: true);

			var registro = (GestorDeRegistry)gestor.ReaderWriterString;
			// DWORD values come back as strings, and a missing one returns the default as text.
			registro.GrabaRegDword(seccion, "Dword", 5);
			Assert.Equal("5", registro.LeeRegDword(seccion, "Dword", 9));
			Assert.Equal("9", registro.LeeRegDword(seccion, "OtroDword", 9));

			gestor.DeleteEntry(seccion, "Texto");
			Assert.False(gestor.HasEntry(seccion, "Texto"));
			// DeleteSection reports a count, 6 here, and reports 0 once the section is gone.
			Assert.Equal(6, gestor.DeleteSection(seccion));
			Assert.False(gestor.HasSection(seccion));
			Assert.Equal(0, gestor.DeleteSection(seccion));
		}

		[Fact]
		public void Parametros_en_archivos_INI()
		{
			var archivo = Path.Combine(Maquina.Carpeta, Guid.NewGuid().ToString("N") + ".INI");
			var ini = new GestorDeINIs(archivo);

			// Every typed Write returns true. The byte array, long and boolean are read back in
			// their own types.
			Assert.True(ini.Write("General", "Nombre", "Capataz"));
			Assert.True(ini.Write("General", "Puestos", 5));
			Assert.True(ini.Write("General", "Total", 12345678901L));
			Assert.True(ini.Write("General", "Activo", true));
			Assert.True(ini.Write("General", "Datos", new byte[] { 1, 2, 250 }));
			Assert.True(ini.Write("Otra", "Clave", "valor"));

			// Section and key lookups ignore case.
			Assert.Equal("Capataz", ini.ReadString("general", "NOMBRE"));
			Assert.Equal(5, ini.ReadInteger("General", "Puestos"));
			Assert.Equal(-1, ini.ReadInteger("General", "NoEsta", -1));
			Assert.Equal(12345678901L, ini.ReadLong("General", "Total"));
			Assert.True(ini.ReadBoolean("General", "Activo"));
			Assert.Equal(new byte[] { 1, 2, 250 }, ini.ReadByteArray("General", "Datos"));
			// Text that is not a stored byte array reads as null.
			Assert.Null(ini.ReadByteArray("General", "Nombre"));
			Assert.Equal(new[] { "General", "Otra" }, ini.GetSectionNames());
			Assert.Equal(new[] { "Nombre", "Puestos", "Total", "Activo", "Datos" }, ini.GetKeys("General"));
			Assert.True(ini.HasSection("Otra"));
			Assert.True(ini.HasEntry("General", "Total"));

			// ReadString with a default writes it. ReadBoolean on a missing key returns false and
			// stores "False".
			Assert.Equal("def", ini.ReadString("General", "Nueva", "def"));
			Assert.True(ini.HasEntry("General", "Nueva"));
			Assert.False(ini.ReadBoolean("General", "Falso"));
			Assert.Equal("False", ini.ReadString("General", "Falso"));

			Assert.True(ini.DeleteKey("General", "Nombre"));
			Assert.Equal("", ini.ReadString("General", "Nombre"));
			// General had five keys, lost Nombre, and gained Nueva and Falso, so 5 - 1 + 2 = 6
			// keys are deleted.
			Assert.Equal(6, ini.DeleteSection("General"));
			Assert.Equal(new[] { "Otra" }, ini.GetSectionNames());

			// Setting Section lets the one-argument ReadString use it.
			ini.Section = "Otra";
			Assert.Equal("valor", ini.ReadString("Clave"));
			ini.Write("Otra", "Roto", "quizás");
			// Text that is neither boolean nor number, such as "quizás", returns the given
			// defaults.
			Assert.True(ini.ReadBoolean("Otra", "Roto", true));
			Assert.Equal(7L, ini.ReadLong("Otra", "Roto", 7));
			// Forty keys of 100 characters each make a section of over 4,000 characters, and all
			// of its keys must still be listed and found.
			for (var i = 0; i < 40; i++) ini.Write("Grande", "Clave" + i, new string('x', 100));
			Assert.Equal(40, ini.GetKeys("Grande").Count);
			Assert.True(ini.HasEntry("Grande", "Clave39"));
			Assert.Equal(40, ini.DeleteSection("Grande"));

			IReaderWriterString rw = ini;
			// Through the interface, a write tagged with an entity type lands in the section
			// "Pendientes_PARTI".
			rw.Write("Pendientes", "Ultimo", TiposDeEntidad.Partida, "P-9");
			Assert.Equal("P-9", rw.Read("Pendientes", "Ultimo", TiposDeEntidad.Partida));
			Assert.True(ini.HasSection("Pendientes_PARTI"));

			// General is gone, so the file starts with [Otra], written with CRLF line endings.
			Assert.StartsWith("[Otra]\r\nClave=valor\r\n", File.ReadAllText(archivo));
		}

		[Fact]
		public void Parametros_del_sistema_en_el_CAPATAZ_INI_del_servidor()
		{
			// The system parameters live in CAPATAZ.INI under Maquina.Servidor. A true boolean
			// written through them appears in that file as "SI".
			var sistema = GestorParametrosSistema.Instance;
			Assert.Equal("A12", sistema.Read("CAPATAZ", "LOTE_LLAVE"));
			sistema.WriteBoolean("PRUEBAS", "HAY_SERVIDOR", true);
			Assert.True(new GestorDeINIs(Path.Combine(Maquina.Servidor, "CAPATAZ.INI")).ReadString("PRUEBAS", "HAY_SERVIDOR") == "SI");
			Assert.Equal(1, sistema.DeleteSection("PRUEBAS"));
		}

		[Fact]
		public void Configuracion_del_equipo_desde_el_registro_y_los_INI()
		{
			// Every path here comes from the registry and INI files that Maquina.Prepara sets up.
			Assert.Equal(Maquina.Local, Config.LocalPath);
			Assert.Equal(Maquina.Servidor, Config.ServerPath);
			Assert.Equal(Maquina.Servidor + @"\CAPATAZ.INI", Config.PathCapatazIniServer);
			Assert.Equal(Maquina.Local + @"\CAPATAZ.INI", Config.PathCapatazIniLocal);
			Assert.Equal("A12-3456", Config.NumeroLlaveCz);
			Assert.Equal(Maquina.NroLlaveTg, Config.NumeroLlaveTg);
			Assert.Equal(Maquina.Tango, Config.PathTangoConfigDirServer);
			Assert.Equal(Maquina.Tango + @"\TANGO.INI", Config.PathTangoIniServer);

			// El nombre del Diccionario no está en el TANGO.INI: se escribe el de la llave.
			Assert.Equal("Diccionario_101_2", Config.NombDiccTg);
			// Reading NombDiccTg must have stored the name in TANGO.INI under
			// DataBase/DataBaseName.
			Assert.Equal("Diccionario_101_2", new GestorDeINIs(Path.Combine(Maquina.Tango, "TANGO.INI")).ReadString("DataBase", "DataBaseName"));
			Assert.Equal(@"SRVTANGO\AXSQLEXPRESS", Config.NombServidorDiccTg);
			Assert.Equal("Diccionario_101_2", Config.Diccionario.NombreDb);
			Assert.Equal(@"SRVTANGO\AXSQLEXPRESS", Config.Diccionario.NombreServer);

			Assert.Equal("ZENVEFEN", Config.UsuarioSql);
			Assert.Equal("ZENVEFEN", GestorParametrosSistema.Instance.Read("CAPATAZ", "UsuarioSQL"));
			Assert.Equal("17000", Config.PuertoCloudTango);

			// TempPath sits under the system temp folder. Reading TempLogPath creates its _LOG
			// folder.
			Assert.Equal(Path.GetTempPath() + "CAPATAZ", Config.TempPath);
			_ = Config.TempLogPath;
			Assert.True(Directory.Exists(Path.Combine(Config.TempPath, "_LOG")));
			// "/" in the company name becomes "_", so "Empresa/1" gives "Empresa_1", and the
			// folders are created.
			Assert.True(Directory.Exists(Config.GetTempPathEmpresaActividad("Empresa/1", "Picking", "Tarea")));
			Assert.Equal(Config.TempPathEmpresas + @"\Empresa_1\Picking", Config.GetTempPathEmpresaActividad("Empresa/1", "Picking"));
		}

		[Fact]
		public void Versiones_del_ejecutable_y_de_CAPATAZ_en_el_registro_del_usuario()
		{
			var exe = Config.LocalPath + @"\CAPATAZ.EXE";
			Assert.Equal(new Version(1, 0, 0), Config.VersionCapatazExe);
			// A missing executable throws exactly Exception, not a subtype.
			Assert.Throws<Exception>(() => Config.GetVersionEjecutable(exe + ".NO"));

			// With the user key cleared, no versions are listed. A subkey "2.1.11" marked
			// Instalada=SI is then reported as "0002.1.11".
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Config.pathKey, false);
			Assert.Empty(Config.GetVersionesCzRegistry());
			using (var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Config.pathKey + @"\2.1.11"))
				k.SetValue("Instalada", "SI");
			var version = Config.GetVersionesCzRegistry().Single(v => v.Version.EndsWith("2.1.11"));
			Assert.Equal("0002.1.11", version.Version);
		}

		[Fact]
		public void Password_del_dia_para_el_login_de_sistema()
		{
			// The password starts with the first two letters of the machine name in lower case.
			// Its length is 16 + the machine name's length, and two calls give the same value.
			var pass = Config.GenPassLoginSys();
			var maquina = Environment.MachineName;
			Assert.StartsWith(maquina.Substring(0, 2).ToLower(), pass);
			Assert.Equal(2 + 16 + maquina.Length - 2, pass.Length);
			Assert.Equal(pass, Config.GenPassLoginSys());
		}
	}
}
