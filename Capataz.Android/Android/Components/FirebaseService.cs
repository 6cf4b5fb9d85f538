/*
 * Android service that receives Firebase Cloud Messaging messages and hands each message's data
 * map to the NotificacionListener resolved from the app container, so both push paths share one
 * handler.
 */
using Firebase.Messaging;
using Android.App;
using Capataz.Datos.Mob;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;

namespace Capataz.Android.Components
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class FirebaseService : FirebaseMessagingService
    {
        private static Log Log { get; } = LogManager.GetLogger(typeof(FirebaseService));

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug($"#### FCM - New RemoteMessage: {message.Data}");

            // The listener comes from the container on every message, so this service keeps no
            // reference to it.
            var notificationListener = App.Container.Resolve<NotificacionListener>();
            notificationListener.ProcessMessageData(message.Data);
        }
    }

}
