/*
 * Runs the Android app on this machine with no device: it sets up a new data folder and fixed
 * device details, and creates MainApp through Instrumentation. It then stores a user key, hands
 * one push message to FirebaseService, saves a hub installation for the Firebase token, and
 * creates and resumes NotificacionesActivity. Each step runs in this order, so the later reads see
 * what the earlier steps left. At the end it prints the database path, the stored messages, the
 * channels and posted notifications, the hub registrations for the token and the rows in the
 * activity's list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Android.App;
using Android.Content;
using AndroidX.RecyclerView.Widget;
using CAPATAZ.Infraestructura.Utils;
using Capataz.Android;
using Capataz.Android.Components;
using Capataz.Datos.Mob;
using Capataz.Modelo.Mob;
using Capataz.Negocio.Mob;
using Capataz.Presentacion.Android;
using Firebase.Installations;
using Firebase.Messaging;
using Microsoft.Azure.NotificationHubs;
using WindowsAzure.Messaging.NotificationHubs;

// El anfitrión Android, y nada más: instala la app en un teléfono vacío, la arranca, le entrega un push de FCM,
// avisa que el hub guardó la instalación y abre la lista de mensajes. Muestra lo que quedó.

// El teléfono: datos de la app en una carpeta nueva; "Internet" es este equipo.
var datos = Path.Combine(Path.GetTempPath(), "capataz-android-" + Guid.NewGuid().ToString("N"));
// The GUID gives a new folder on every run, so nothing saved by an earlier run is found. On Unix,
// .NET takes LocalApplicationData from XDG_DATA_HOME, so the variable is set before anything asks
// for that folder.
Directory.CreateDirectory(datos);
Environment.SetEnvironmentVariable("XDG_DATA_HOME", datos);
RedHelper.HostsDeInternet = new[] { "127.0.0.1" };
Xamarin.Essentials.DeviceInfo.Manufacturer = "samsung";
Xamarin.Essentials.DeviceInfo.Model = "SM-G991B";
Xamarin.Essentials.DeviceInfo.VersionString = "13";

var android = new Instrumentation();
var app = new MainApp();
// The application's OnCreate runs before anything is resolved from App.Container and before the
// push arrives, as Android starts an app before it delivers to the app's services.
android.CallApplicationOnCreate(app);

// La llave y el usuario que el usuario cargó antes en la app.
App.Container.Resolve<GestorDeLlavesUsu>().Guardar(new LlaveUsuario { Llave = "333c33333", Usuario = "juan" });

// The payload is a plain string map keyed by the GestorDeMensajes constants. The date is five
// minutes back in the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss), and the type is the enum
// member's name.
new FirebaseService().OnMessageReceived(new RemoteMessage(new Dictionary<string, string>
{
    [GestorDeMensajes.ClaveTitulo] = "Pedido 1542 listo",
    [GestorDeMensajes.ClaveCuerpo] = "Retirar en depósito central",
    [GestorDeMensajes.ClaveEnviadoPor] = "VENTAS",
    [GestorDeMensajes.ClaveFecha] = DateTime.Now.AddMinutes(-5).ToString("s"),
    [GestorDeMensajes.ClaveTipo] = nameof(TipoDeNotificacion.AlUsuario),
}));

var token = FirebaseMessaging.Instance.Token;
// The installation pairs the Firebase installation id with the same token that is used further
// down to look up the hub registrations.
NotificationHub.SaveInstallation(new Installation { InstallationId = FirebaseInstallations.Instance.Id, PushChannel = token });

var notificaciones = new NotificacionesActivity();
// A null bundle means a first create with no saved state. Create is followed by resume, in
// Android's order.
android.CallActivityOnCreate(notificaciones, null);
android.CallActivityOnResume(notificaciones);

Console.WriteLine($"Base de datos: {Db.PathDb}");
Console.WriteLine("Mensajes guardados:");
foreach (var m in App.Container.Resolve<GestorDeMensajes>().Lista) Console.WriteLine($"  {m}");

// The cast holds because the application's GetSystemService hands back its NotificationManager for
// this name.
var manager = (NotificationManager)app.GetSystemService(Context.NotificationService);
Console.WriteLine($"Canales: {string.Join(", ", manager.Channels.Keys)}");
Console.WriteLine("Notificaciones publicadas:");
foreach (var (id, n) in manager.Posted)
    Console.WriteLine($"  #{id} \"{n.ContentTitle}\" \"{n.ContentText}\" grupo={n.Group} abre={n.ContentIntent.Intent.Component}");

// azuNotHub is a private static field, hence the NonPublic and Static flags and the null target.
// If the field is renamed, GetField returns null and this line throws.
var hub = (NotificationHubClient)typeof(AzureHub<FcmRegistrationDescription>)
    .GetField("azuNotHub", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
Console.WriteLine($"Registraciones en el hub para el token {token}:");
// .Result blocks until the query ends, and at most 100 registrations come back.
foreach (var r in hub.GetRegistrationsByChannelAsync(token, 100).Result)
    Console.WriteLine($"  id={r.RegistrationId} vence={r.ExpirationTime:yyyy-MM-dd} tags={string.Join(" ", r.Tags)}");

var lista = (RecyclerView)notificaciones.ContentView;
Console.WriteLine("Filas de la lista:");
// Rows are read by adapter position up to ChildCount, so the loop takes child i to hold position
// i. The cast throws if a holder is of another type.
for (var i = 0; i < lista.ChildCount; i++)
{
    var fila = (ItemViewHolder)lista.FindViewHolderForAdapterPosition(i);
    Console.WriteLine($"  {fila.Titulo.Text} ({fila.Titulo.Style}) | {fila.Remitente.Text} | {fila.Fecha.Text} | {fila.Hora.Text}" +
                      $" | {app.Resources.GetResourceEntryName(fila.Image.ImageResource)}");
}
