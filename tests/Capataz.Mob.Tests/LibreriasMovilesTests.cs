/*
 * Tests the mobile data and business layer: how a key and user are normalized, SQLite CRUD through
 * CrudClass, the configuration, key and message managers, and key registration with the
 * notification hub. xUnit builds a new instance for each test, so the constructor runs every time.
 * It calls Movil.Prepara, which empties the Mensaje, Configuracion and LlaveUsuario tables and
 * resets the Internet host list. It then registers its own Instalacion listener in App.Container
 * and builds one FCM AzureHub over a fixed Equipo, with a GestorDeLlavesUsu on top of that hub.
 * Tests that touch the hub read its state back by channel token and create fresh tokens with
 * Movil.Token, so each query sees only that test's registrations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CAPATAZ.Infraestructura.Utils;
using CAPATAZ.Modelo.Mobile;
using Capataz.Datos.Mob;
using Capataz.Modelo.Mob;
using Capataz.Negocio.Mob;
using Microsoft.Azure.NotificationHubs;
using Xunit;

namespace Capataz.Mob.Tests
{
	public class LibreriasMovilesTests
	{
		/// <summary>
		/// Fixed device identity; its GUID and model string come back as the guid: and equipo: tags
		/// of the registration checked in Una_llave_se_registra_en_el_hub_con_su_token.
		/// </summary>
		sealed class Equipo : IDeviceManager
		{
			public MobileDevice MobileDevice { get; } = new MobileDevice("f1c2d3e4-aaaa-bbbb-cccc-0123456789ab", "SAMSUNG_SM-G991Bv13");
		}

		/// <summary>
		/// Registered in App.Container by the constructor, so code that resolves
		/// IInstallationListenerEvents receives whatever token a test passes to Guarda, as if a new
		/// push token had arrived.
		/// </summary>
		sealed class Instalacion : IInstallationListenerEvents
		{
			public event EventHandler<string> AlRegistrarDispositivo;
			public void Guarda(string token) => AlRegistrarDispositivo?.Invoke(this, token);
		}

		/// <summary>
		/// A registration type other than FCM, used only as a type argument; building an AzureHub
		/// over it must throw PlatformNotSupportedException.
		/// </summary>
		sealed class OtraPlataforma : RegistrationDescription
		{
			OtraPlataforma() : base(null) { }
		}

		readonly Instalacion instalacion = new Instalacion();
		readonly AzureHub<FcmRegistrationDescription> hub;
		readonly GestorDeLlavesUsu llaves;

		public LibreriasMovilesTests()
		{
			Movil.Prepara();
			App.Container.Register<IInstallationListenerEvents>(instalacion);
			hub = new AzureHub<FcmRegistrationDescription>(new Equipo());
			llaves = new GestorDeLlavesUsu(hub);
		}

		/// <summary>
		/// Asks the hub client for up to 100 registrations on that channel token and blocks on the
		/// result.
		/// </summary>
		static List<RegistrationDescription> Registraciones(string token)
			=> Movil.Hub.GetRegistrationsByChannelAsync(token, 100).Result.ToList();

		[Fact]
		public void La_llave_y_el_usuario_se_normalizan()
		{
			// Llave and Usuario are trimmed and upper-cased when set, and the key gets a dash
			// after its fourth character, so " 333c33333 " is stored as "333C-33333". Equality
			// compares only these two fields, and Equals(null) is false.
			var lu = new LlaveUsuario { Llave = " 333c33333 ", Usuario = " juan " };

			Assert.Equal("333C-33333", lu.Llave);
			Assert.Equal("JUAN", lu.Usuario);
			Assert.StartsWith("LlaveUsuario { RegistradoEnAzure=False, PnsToken=, AzureRegId=, FechaExpiracion=", lu.ToString());
			Assert.EndsWith(", Estado=Desconocida, Id=0, Llave=333C-33333, Usuario=JUAN }", lu.ToString());
			Assert.True(lu.Equals(new LlaveUsuario { Llave = "333C-33333", Usuario = "JUAN" }));
			Assert.False(lu.Equals(new LlaveUsuario { Llave = "222B-22222", Usuario = "OTRO" }));
			Assert.False(lu.Equals(null));
		}

		/// <summary>
		/// A valid key has a letter in fourth place. A longer entry keeps its first four and last
		/// five characters: "100G0061399" becomes "100G" + "61399". An invalid entry leaves Llave
		/// empty, and ValidaNroLlave must agree with that, which the test checks through guardada
		/// != "".
		/// </summary>
		[Theory]
		[InlineData("123a45678", "123A-45678")]   // sin guión: se agrega
		[InlineData("100G0061399", "100G-61399")] // larga: primeros 4 y últimos 5
		[InlineData("123A-4567", "")]             // con guión y corta
		[InlineData("1234-56789", "")]            // el cuarto no es letra
		[InlineData("ABC", "")]
		public void Formatos_de_la_llave(string escrita, string guardada)
		{
			Assert.Equal(guardada != "", LlaveUsuario.ValidaNroLlave(escrita));
			Assert.Equal(guardada, new LlaveUsuario { Llave = escrita }.Llave);
		}

		[Fact]
		public void Los_mensajes_se_guardan_en_SQLite()
		{
			var m = new Mensaje { Titulo = "Hola", EnviadoPor = "ADMIN", Tipo = TipoDeNotificacion.AlUsuario };

			// The first InsertUpdate inserts and sets Id, and the second call on the same object
			// updates that row. Three InsertUpdate calls therefore leave two rows.
			Assert.True(CrudClass<Mensaje>.InsertUpdate(m));
			Assert.True(m.Id > 0);
			m.Leido = true;
			Assert.True(CrudClass<Mensaje>.InsertUpdate(m));
			Assert.True(CrudClass<Mensaje>.InsertUpdate(new Mensaje { Titulo = "Otro" }));
			m.Titulo = "Hola!";
			Assert.True(CrudClass<Mensaje>.Update(m));

			Assert.True(File.Exists(Db.PathDb));
			Assert.Equal(2, CrudClass<Mensaje>.FindNumberRecords());
			Assert.Equal(1, CrudClass<Mensaje>.FindNumberRecords(x => x.Leido));
			var leido = Assert.Single(CrudClass<Mensaje>.SelectWhere(x => x.Leido));
			Assert.Equal(("Hola!", "ADMIN", TipoDeNotificacion.AlUsuario), (leido.Titulo, leido.EnviadoPor, leido.Tipo));
			// Recibido is compared with a 1 ms tolerance, not exactly, after the round trip
			// through SQLite.
			Assert.Equal(m.Recibido, leido.Recibido, TimeSpan.FromMilliseconds(1));

			Assert.True(CrudClass<Mensaje>.Delete(m));
			Assert.Equal("Otro", Assert.Single(CrudClass<Mensaje>.SelectAll()).Titulo);
		}

		[Fact]
		public void Una_lista_se_actualiza_o_inserta_de_una_vez()
		{
			var m = new Mensaje { Titulo = "Uno" };
			CrudClass<Mensaje>.InsertUpdate(m);
			m.Titulo = "Uno bis";

			// The batch holds one row that already exists, with its title changed, and one new
			// row; both end up stored in Id order.
			Assert.True(CrudClass<Mensaje>.InsertUpdateAllData(new[] { m, new Mensaje { Titulo = "Dos" } }));

			Assert.Equal(new[] { "Uno bis", "Dos" }, CrudClass<Mensaje>.SelectAll().OrderBy(x => x.Id).Select(x => x.Titulo));
		}

		[Fact]
		public void Una_llave_y_usuario_repetidos_no_se_guardan()
		{
			Movil.Guardada("333C-33333", "JUAN");

			// "333c33333"/"juan" normalizes to the pair already saved and is rejected. The batch
			// that mixes a new key with that duplicate also returns false and adds nothing, so the
			// count stays at 1.
			Assert.False(CrudClass<LlaveUsuario>.InsertUpdate(new LlaveUsuario { Llave = "333c33333", Usuario = "juan" }));
			Assert.False(CrudClass<LlaveUsuario>.InsertUpdateAllData(new[] { new LlaveUsuario { Llave = "111A-11111", Usuario = "A" },
				new LlaveUsuario { Llave = "333C-33333", Usuario = "JUAN" } }));
			Assert.Equal(1, CrudClass<LlaveUsuario>.FindNumberRecords());
		}

		[Fact]
		public async Task Los_gestores_guardan_y_buscan_la_mejor_llave()
		{
			// With no rows the maximum falls back to 10. After saving 5 and then 20, the test sees
			// 20, which is both the larger and the later value.
			var configuraciones = new GestorDeConfiguraciones();
			Assert.Equal(10, configuraciones.GetMaxCantMensajesVisibles());
			configuraciones.Guardar(new Configuracion { CantidadNotificaciones = 5 });
			configuraciones.Guardar(new Configuracion { CantidadNotificaciones = 20 });
			Assert.Equal(20, configuraciones.GetMaxCantMensajesVisibles());
			Assert.Equal(2, configuraciones.Registros);

			var token = Movil.Token();
			var actualizadas = new List<string>();
			llaves.CuandoLlaveUsuarioActualizado += (s, lu) => actualizadas.Add(lu.Usuario);
			// With no keys saved, the result is an unsaved SUPERVISOR placeholder: Id 0, the
			// token, and no key.
			var supervisor = llaves.GetMejorLlaveUsuario(token);
			Assert.Equal((0, "SUPERVISOR", token, null), (supervisor.Id, supervisor.Usuario, supervisor.PnsToken, supervisor.Llave));

			llaves.Guardar(new LlaveUsuario { Llave = "111A-11111", Usuario = "ana", PnsToken = token });
			var registrada = new LlaveUsuario { Llave = "333C-33333", Usuario = "JUAN", PnsToken = token };
			llaves.Guardar(registrada);
			// While neither key is registered, ANA is chosen. Once JUAN is registered in the hub,
			// JUAN wins with state Pendiente, and HayRegistracion stays false.
			Assert.Equal("ANA", llaves.GetMejorLlaveUsuario(token).Usuario);
			Assert.False(llaves.HayRegistracion(token));

			await hub.RegistrarLlaveUsuarioConTokenAsync(registrada, token);

			Assert.Equal("JUAN", llaves.GetMejorLlaveUsuario(token).Usuario);
			Assert.Equal(EstadosCuentasMobile.Pendiente, llaves.GetMejorLlaveUsuario(token).Estado);
			Assert.False(llaves.HayRegistracion(token)); // registrada, pendiente hasta que el servidor la verifique
			// The update event fires once for each Guardar and once more when the hub registers
			// JUAN, so the hub's registration reaches the manager's event.
			Assert.Equal(new[] { "ANA", "JUAN", "JUAN" }, actualizadas);
			Assert.Equal(new[] { "ANA", "JUAN" }, llaves.ListaOrdenada.Select(lu => lu.Usuario));
		}

		[Fact]
		public async Task Una_llave_se_hidrata_desde_el_hub()
		{
			// ANA is registered in the hub and then deleted locally. reinstalada carries only the
			// token, like a fresh install. LUIS is saved as Pendiente but has no hub registration.
			var token = Movil.Token();
			var enHub = Movil.Guardada("111A-11111", "ANA", token);
			await hub.RegistrarLlaveUsuarioConTokenAsync(enHub, token);
			CrudClass<LlaveUsuario>.Delete(enHub);
			var reinstalada = new LlaveUsuario { PnsToken = token, Llave = "", Usuario = "" };
			var sinRegistro = Movil.Guardada("222B-22222", "LUIS", Movil.Token());
			sinRegistro.Estado = EstadosCuentasMobile.Pendiente;
			CrudClass<LlaveUsuario>.Update(sinRegistro);

			await llaves.HidrataFromAzureAsync(reinstalada);
			await llaves.HidrataFromAzureAsync(sinRegistro);

			// After hydration the first entry in order is reset to Desconocida, with no
			// registration id and DateTime.MinValue expiry. The second is ANA, rebuilt with the
			// hub's registration id and the token.
			var guardadas = llaves.ListaOrdenada.ToList();
			Assert.Equal((EstadosCuentasMobile.Desconocida, null, DateTime.MinValue),
				(guardadas[0].Estado, guardadas[0].AzureRegId, guardadas[0].FechaExpiracion));
			Assert.Equal(("111A-11111", "ANA", EstadosCuentasMobile.Pendiente, enHub.AzureRegId, token),
				(guardadas[1].Llave, guardadas[1].Usuario, guardadas[1].Estado, guardadas[1].AzureRegId, guardadas[1].PnsToken));
		}

		[Fact]
		public async Task Desregistrar_todo_borra_registraciones_y_llaves_del_mismo_token()
		{
			var token = Movil.Token();
			foreach (var lu in new[] { Movil.Guardada("111A-11111", "ANA", token), Movil.Guardada("222B-22222", "LUIS", token) })
				await hub.RegistrarLlaveUsuarioConTokenAsync(lu, token);
			// Both keys share one token, so the hub shows two registrations on that channel.
			// DesregistrarTodo must remove both and every local row.
			Assert.Equal(2, Registraciones(token).Count);

			await llaves.DesregistrarTodo();

			Assert.Empty(Registraciones(token));
			Assert.Equal(0, llaves.Registros);
		}

		[Fact]
		public async Task Una_llave_se_registra_en_el_hub_con_su_token()
		{
			var token = Movil.Token();
			// The key is typed in lower case and without a dash; the tags must carry the
			// normalized forms.
			var lu = Movil.Guardada("111a11111", "ana");

			await hub.RegistrarLlaveUsuarioConTokenAsync(lu, token);

			var reg = Assert.Single(Registraciones(token));
			// The tags come in this order: key, user, device model, state marker, device GUID.
			Assert.Equal(new[] { "llave:111A-11111", "usuario:ANA", "equipo:SAMSUNG_SM-G991Bv13", "estado:_#PEND#_",
				"guid:f1c2d3e4-aaaa-bbbb-cccc-0123456789ab" }, reg.Tags);
			var guardada = Assert.Single(CrudClass<LlaveUsuario>.SelectAll());
			Assert.Equal((token, reg.RegistrationId, EstadosCuentasMobile.Pendiente), (guardada.PnsToken, guardada.AzureRegId, guardada.Estado));
			// The stored expiry is 90 days from now, within one minute.
			Assert.Equal(DateTime.UtcNow.AddDays(90), guardada.FechaExpiracion, TimeSpan.FromMinutes(1));
			Assert.Equal(reg.RegistrationId, await hub.GetRegistracionIdLlaveUsuarioAsync(lu));

			await hub.RegsiterToken(token); // toma la registración del token, no agrega otra
			Assert.Equal(reg.RegistrationId, Assert.Single(Registraciones(token)).RegistrationId);
		}

		/// <summary>
		/// Registering the same key again with the same token keeps its id. A new token removes the
		/// old registration and creates another one.
		/// </summary>
		[Fact]
		public async Task Una_registracion_valida_queda_y_una_vieja_o_vencida_se_reemplaza()
		{
			var viejo = Movil.Token();
			var lu = Movil.Guardada("111A-11111", "ANA");
			await hub.RegistrarLlaveUsuarioConTokenAsync(lu, viejo);
			var id = lu.AzureRegId;

			await hub.RegistrarLlaveUsuarioConTokenAsync(lu, viejo);
			Assert.Equal(id, Assert.Single(Registraciones(viejo)).RegistrationId);

			var nuevo = Movil.Token();
			await hub.RegistrarLlaveUsuarioConTokenAsync(lu, nuevo);
			Assert.Empty(Registraciones(viejo));
			Assert.NotEqual(id, Assert.Single(Registraciones(nuevo)).RegistrationId);

			// With the TTL at zero the registration is made already expired, so the next call with
			// the same token must replace it with a new id and a future expiry. The finally block
			// restores the TTL on the shared static hub client.
			Movil.Hub.RegistrationTtl = TimeSpan.Zero;
			try
			{
				var otro = Movil.Token();
				await hub.RegistrarLlaveUsuarioConTokenAsync(lu, otro);
				id = lu.AzureRegId;
				Movil.Hub.RegistrationTtl = TimeSpan.FromDays(90);
				await hub.RegistrarLlaveUsuarioConTokenAsync(lu, otro);
				var reg = Assert.Single(Registraciones(otro));
				Assert.NotEqual(id, reg.RegistrationId);
				Assert.True(reg.ExpirationTime > DateTime.UtcNow);
			}
			finally
			{
				Movil.Hub.RegistrationTtl = TimeSpan.FromDays(90);
			}
		}

		[Fact]
		public async Task Sin_Internet_no_se_llama_al_hub_y_se_reintenta()
		{
			var token = Movil.Token();
			var lu = Movil.Guardada("111A-11111", "ANA", token);
			await hub.RegistrarLlaveUsuarioConTokenAsync(lu, token);
			// An empty host list means no Internet, so the lookup returns null without querying
			// the hub.
			RedHelper.HostsDeInternet = new string[0];

			Assert.Null(await hub.GetRegistracionIdLlaveUsuarioAsync(lu));

			var nuevo = Movil.Token();
			// Hosts come back after 1 s. The registration must wait and retry instead of failing,
			// taking between 2.9 and 10 s, and then register under the new token.
			var vuelve = Task.Delay(1000).ContinueWith(_ => RedHelper.HostsDeInternet = new[] { "127.0.0.1" });
			var inicio = DateTime.Now;
			await hub.RegistrarLlaveUsuarioConTokenAsync(lu, nuevo);

			Assert.InRange((DateTime.Now - inicio).TotalSeconds, 2.9, 10);
			Assert.Equal(lu.AzureRegId, Assert.Single(Registraciones(nuevo)).RegistrationId);
			await vuelve;

			// Llega otro token sin Internet: cada llave guardada tiene sus diez intentos.
			RedHelper.HostsDeInternet = new string[0];
			// With ANA these make five saved keys. The new token stays offline for 7.5 s, and all
			// five registrations must still appear within 30 s.
			foreach (var usuario in new[] { "B", "C", "D", "E" }) Movil.Guardada("111A-11111", usuario);
			var otro = Movil.Token();
			vuelve = Task.Delay(7500).ContinueWith(_ => RedHelper.HostsDeInternet = new[] { "127.0.0.1" });
			instalacion.Guarda(otro);
			await vuelve;
			Assert.True(SpinWait.SpinUntil(() => Registraciones(otro).Count == 5, 30000));
		}

		[Fact]
		public async Task Eliminar_un_registro_avisa_y_otras_plataformas_no_se_soportan()
		{
			var token = Movil.Token();
			var lu = Movil.Guardada("111A-11111", "ANA", token);
			await hub.RegistrarLlaveUsuarioConTokenAsync(lu, token);
			LlaveUsuario desregistrada = null;
			hub.CuandoDesregistradoLlaveUsuario += (s, x) => desregistrada = x;

			// Deleting raises CuandoDesregistradoLlaveUsuario with the same object, clears
			// AzureRegId, and removes both the hub registration and the local row.
			await hub.EliminarRegistroAsync(lu);

			Assert.Same(lu, desregistrada);
			Assert.Null(lu.AzureRegId);
			Assert.Empty(Registraciones(token));
			Assert.Equal(0, CrudClass<LlaveUsuario>.FindNumberRecords());
			Assert.Null(await hub.GetRegistracionIdLlaveUsuarioAsync(lu));
			Assert.Throws<PlatformNotSupportedException>(() => new AzureHub<OtraPlataforma>(new Equipo()));
		}

		[Fact]
		public void Un_push_se_guarda_como_mensaje()
		{
			var gestor = new GestorDeMensajes();

			// Every known key is copied onto the message. Fecha is parsed from its ISO text, and a
			// new message is unread.
			var m = gestor.SaveAndGetMensajeFromPushMessage(new Dictionary<string, string>
			{
				[GestorDeMensajes.ClaveTitulo] = "Pedido 15 listo",
				[GestorDeMensajes.ClaveCuerpo] = "Retirar en depósito",
				[GestorDeMensajes.ClaveEnviadoPor] = "VENTAS",
				[GestorDeMensajes.ClaveFecha] = "2021-08-01T10:30:00",
				[GestorDeMensajes.ClaveTipo] = "AlUsuario",
			});

			var guardado = Assert.Single(gestor.Lista);
			Assert.Equal(m.Id, guardado.Id);
			Assert.Equal(("Pedido 15 listo", "Retirar en depósito", "VENTAS", new DateTime(2021, 8, 1, 10, 30, 0), TipoDeNotificacion.AlUsuario, false),
				(guardado.Titulo, guardado.CuerpoMensaje, guardado.EnviadoPor, guardado.Fecha, guardado.Tipo, guardado.Leido));
		}

		[Fact]
		public void Un_push_que_no_es_mensaje_no_se_guarda()
		{
			var gestor = new GestorDeMensajes();

			// A null dictionary, a missing title, or an unknown type each return null and save
			// nothing. The literal keys "titulo" and "tipo" are read as title and type, as the
			// AlDispositivo case shows.
			Assert.Null(gestor.SaveAndGetMensajeFromPushMessage(null));
			Assert.Null(gestor.SaveAndGetMensajeFromPushMessage(new Dictionary<string, string> { ["tipo"] = "AlUsuario" }));
			Assert.Null(gestor.SaveAndGetMensajeFromPushMessage(new Dictionary<string, string> { ["titulo"] = "x", ["tipo"] = "Otro" }));
			Assert.Equal(0, gestor.Registros);

			// With no date, Fecha takes the Recibido value; with no sender, EnviadoPor stays null.
			var m = gestor.SaveAndGetMensajeFromPushMessage(new Dictionary<string, string> { ["titulo"] = "x", ["tipo"] = "AlDispositivo" });
			Assert.Equal((m.Recibido, TipoDeNotificacion.AlDispositivo, null), (m.Fecha, m.Tipo, m.EnviadoPor));
		}
	}
}
