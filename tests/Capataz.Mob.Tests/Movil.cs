using System;
using System.IO;
using System.Reflection;
using CAPATAZ.Infraestructura.Utils;
using Capataz.Datos.Mob;
using Capataz.Modelo.Mob;
using Capataz.Negocio.Mob;
using Microsoft.Azure.NotificationHubs;

namespace Capataz.Mob.Tests
{
	/// <summary>
	/// Deja este equipo como un teléfono para las librerías móviles: la base SQLite en una carpeta de datos
	/// propia (Db la pone en LocalApplicationData, que en Linux es $XDG_DATA_HOME), vacía, e Internet
	/// comprobado contra este equipo. Lo usan también las pruebas de la app Android.
	/// </summary>
	internal static class Movil
	{
		static readonly Lazy<bool> preparado = new Lazy<bool>(() =>
		{
			var datos = Path.Combine(Path.GetTempPath(), "capataz-" + Assembly.GetExecutingAssembly().GetName().Name);
			Directory.CreateDirectory(datos);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", datos);
			File.Delete(Path.Combine(datos, "CapatazMobile.db"));
			RedHelper.HostsDeInternet = new[] { "127.0.0.1" };
			return true;
		});

		/// <summary>Prepara el equipo y vacía las tablas.</summary>
		internal static void Prepara()
		{
			_ = preparado.Value;
			RedHelper.HostsDeInternet = new[] { "127.0.0.1" };
			using (var conn = Db.CreateConnection())
			{
				conn.CreateTable<Mensaje>();
				conn.CreateTable<Configuracion>();
				conn.CreateTable<LlaveUsuario>();
				conn.DeleteAll<Mensaje>();
				conn.DeleteAll<Configuracion>();
				conn.DeleteAll<LlaveUsuario>();
			}
		}

		/// <summary>El hub (el reemplazo en memoria) al que registra AzureHub.</summary>
		internal static NotificationHubClient Hub => (NotificationHubClient)typeof(AzureHub<FcmRegistrationDescription>)
			.GetField("azuNotHub", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

		/// <summary>Un token de FCM nuevo.</summary>
		internal static string Token() => "fcm-" + Guid.NewGuid().ToString("N");

		internal static LlaveUsuario Guardada(string llave, string usuario, string pnsToken = null)
		{
			var lu = new LlaveUsuario { Llave = llave, Usuario = usuario, PnsToken = pnsToken };
			CrudClass<LlaveUsuario>.InsertUpdate(lu);
			return lu;
		}
	}
}
