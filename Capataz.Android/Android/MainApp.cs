/*
 * At startup, registers the app's services in App.Container, mostly as singletons, and gives the
 * hub SDK its notification and installation listeners before starting it. It then sets up
 * current-activity tracking and the notification channel. Resume and pause callbacks keep
 * IsInBackground current for other code to read.
 */
using Android.App;
using Capataz.Android.Components;
using Capataz.Datos.Mob;
using Capataz.Negocio.Mob;
using Microsoft.Azure.NotificationHubs;
using Plugin.CurrentActivity;
using WindowsAzure.Messaging.NotificationHubs;

namespace Capataz.Android
{
    /// <summary>
    /// La aplicación: registra sus componentes, da sus listeners al SDK del hub y lo arranca, crea el canal de
    /// notificaciones y sigue si alguna de sus pantallas está al frente.
    /// </summary>
    public class MainApp : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Starts true, so the app counts as in the background until the first activity resumes;
        /// each pause sets it back to true.
        /// </summary>
        public static bool IsInBackground { get; private set; } = true;

        public override void OnCreate()
        {
            base.OnCreate();

            // The same instance is registered as IInstallationListenerEvents and handed to the SDK
            // below, so subscribers to its event hear the hub's installation saves.
            var instalacion = new InstallationListener();
            App.Container.Register<IInstallationListenerEvents>(instalacion);
            App.Container.Register<IDeviceManager, DeviceManager>().AsSingleton();
            App.Container.Register<AzureHub<FcmRegistrationDescription>>().AsSingleton();
            App.Container.Register<GestorDeLlavesUsu>().AsSingleton();
            App.Container.Register<GestorDeMensajes>().AsSingleton();
            App.Container.Register<GestorDeConfiguraciones>().AsSingleton();
            App.Container.Register<NotificacionListener>().AsSingleton();

            // Resolving from the container gives the SDK the same singleton that
            // NotificacionesActivity later subscribes to.
            NotificationHub.SetListener(App.Container.Resolve<NotificacionListener>());
            NotificationHub.SetInstallationSavedListener(instalacion);
            NotificationHub.Start(this, "<NOTIFICATION_HUB_NAME>",
                "Endpoint=sb://notifications-ns.servicebus.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<SHARED_ACCESS_KEY>");

            CrossCurrentActivity.Current.Init(this);
            // Callbacks come for every activity of the app, so the two handlers below follow
            // whichever screen is in front.
            RegisterActivityLifecycleCallbacks(this);
            Notificador.CreateChannel();
        }

        public void OnActivityResumed(Activity activity) => IsInBackground = false;

        public void OnActivityPaused(Activity activity) => IsInBackground = true;
    }
}
