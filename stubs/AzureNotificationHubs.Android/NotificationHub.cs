// STAND-IN del SDK de Azure Notification Hubs para Android (Xamarin.Azure.NotificationHubs.Android,
// WindowsAzure.Messaging.NotificationHubs): la app le da sus listeners y lo arranca (Start); desde entonces el
// anfitrión, en lugar del SDK, avisa que se guardó la instalación del equipo (SaveInstallation) o entrega un push
// (ReceivePush). Antes de Start no llega nada.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace WindowsAzure.Messaging.NotificationHubs
{
    public interface IInstallationAdapterListener
    {
        void OnInstallationSaved(Installation installation);
    }

    public interface INotificationListener
    {
        void OnPushNotificationReceived(Context context, INotificationMessage message);
    }

    public interface INotificationMessage
    {
        IDictionary<string, string> Data { get; }
    }

    public class Installation
    {
        public string InstallationId { get; set; }

        /// <summary>El token de FCM.</summary>
        public string PushChannel { get; set; }

        public string UserId { get; set; }

        public IList<string> Tags { get; set; } = new List<string>();

        public DateTime? Expiration { get; set; }
    }

    public static class NotificationHub
    {
        private static INotificationListener listener;
        private static IInstallationAdapterListener installationListener;
        /// <summary>
        /// In this stub, Start only sets this flag and ignores hubName and connectionString, while
        /// the SDK's Start connects to that hub.
        /// </summary>
        private static bool iniciado;

        /// <summary>Arranca el SDK con el hub de la cadena de conexión.</summary>
        public static void Start(Application application, string hubName, string connectionString) => iniciado = true;

        public static void SetListener(INotificationListener notificationListener) => listener = notificationListener;

        public static void SetInstallationSavedListener(IInstallationAdapterListener savedListener) => installationListener = savedListener;

        /// <summary>El hub guardó la instalación del equipo.</summary>
        public static void SaveInstallation(Installation installation)
        {
            if (iniciado) installationListener?.OnInstallationSaved(installation);
        }

        /// <summary>Llega un push por el SDK.</summary>
        public static void ReceivePush(Context context, IDictionary<string, string> data)
        {
            if (iniciado) listener?.OnPushNotificationReceived(context, new Message(data));
        }

        private sealed class Message : INotificationMessage
        {
            public Message(IDictionary<string, string> data) => Data = data;

            public IDictionary<string, string> Data { get; }
        }
    }
}
