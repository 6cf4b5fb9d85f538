// STAND-IN de Firebase (Xamarin.Firebase.Messaging y Xamarin.Firebase.Installations): el servicio que recibe los
// mensajes de FCM (el anfitrión le entrega un RemoteMessage), el token de FCM del equipo y el id de la instalación de
// la app. Los dos se crean al azar la primera vez, como Firebase; el anfitrión puede dar los suyos.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }

    public class RemoteMessage
    {
        public RemoteMessage(IDictionary<string, string> data) => Data = data;

        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessaging
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        /// <summary>El token de FCM de este equipo.</summary>
        public string Token { get; set; } = Guid.NewGuid().ToString("N") + ":APA91b" + Guid.NewGuid().ToString("N");

        public Task<string> GetToken() => Task.FromResult(Token);
    }
}

namespace Firebase.Installations
{
    public class FirebaseInstallations
    {
        public static FirebaseInstallations Instance { get; } = new FirebaseInstallations();

        /// <summary>El id de esta instalación de la app (22 caracteres).</summary>
        public string Id { get; set; } = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Substring(0, 22).Replace('+', '-').Replace('/', '_');

        public Task<string> GetId() => Task.FromResult(Id);
    }
}
