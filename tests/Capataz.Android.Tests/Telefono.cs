using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Capataz.Android;
using Capataz.Datos.Mob;
using Capataz.Mob.Tests;
using Capataz.Negocio.Mob;
using Microsoft.Azure.NotificationHubs;

namespace Capataz.Android.Tests
{
	/// <summary>
	/// El teléfono de las pruebas: Android (el stand-in) crea la app y lleva sus pantallas.
	/// </summary>
	internal static class Telefono
	{
		internal static readonly Instrumentation Sistema = new Instrumentation();

		/// <summary>Instala y arranca la app en un teléfono con ese nivel de API; nada al frente.</summary>
		internal static MainApp Arranca(int sdk = 30)
		{
			SynchronizationContext.SetSynchronizationContext(null);
			Movil.Prepara();
			Build.VERSION.SdkInt = sdk;
			AlertDialog.Shown.Clear();
			var app = new MainApp();
			Sistema.CallApplicationOnCreate(app);
			return app;
		}

		internal static NotificationManager Notificaciones(this Application app)
			=> (NotificationManager)app.GetSystemService(Context.NotificationService);

		/// <summary>Abre la pantalla y la deja al frente.</summary>
		internal static T Abre<T>() where T : Activity, new()
		{
			var activity = new T();
			Sistema.CallActivityOnCreate(activity, null);
			Sistema.CallActivityOnResume(activity);
			return activity;
		}

		/// <summary>La app pasa a segundo plano.</summary>
		internal static void Cierra(Activity activity) => Sistema.CallActivityOnPause(activity);

		internal static Dictionary<string, string> Push(string titulo, string tipo = "AlUsuario") => new Dictionary<string, string>
		{
			[GestorDeMensajes.ClaveTitulo] = titulo,
			[GestorDeMensajes.ClaveEnviadoPor] = "VENTAS",
			[GestorDeMensajes.ClaveTipo] = tipo,
		};

		internal static List<RegistrationDescription> Registraciones(string token)
			=> Movil.Hub.GetRegistrationsByChannelAsync(token, 100).Result.ToList();

		internal static T Resuelve<T>() where T : class => App.Container.Resolve<T>();
	}
}
