/*
 * Turns incoming push data into stored messages and on-screen alerts. Azure Notification Hubs
 * pushes arrive through OnPushNotificationReceived, and Firebase pushes reach ProcessMessageData
 * directly. GestorDeMensajes saves the message. The listener then raises one of two events and
 * posts a system notification only when the app is in the background or no screen showing that
 * kind of content is open.
 */
using System;
using Android.Content;
using Android.Runtime;
using Capataz.Datos.Mob;
using Capataz.Modelo.Mob;
using Capataz.Negocio.Mob;
using System.Collections.Generic;
using WindowsAzure.Messaging.NotificationHubs;
using System.Linq;
using Plugin.CurrentActivity;
using Capataz.Presentacion.Android;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;

namespace Capataz.Android.Components
{
    public class NotificacionListener : Java.Lang.Object, INotificationListener, INotificationListenerEvents
    {
        private static Log Log { get; } = LogManager.GetLogger(typeof(NotificacionListener));

        public NotificacionListener(GestorDeMensajes gesMensajes, GestorDeLlavesUsu gesLlavesUsu)
        {
            GesMensajes = gesMensajes;
            GesLlaves = gesLlavesUsu;
        }

        public GestorDeMensajes GesMensajes { get; }
        public GestorDeLlavesUsu GesLlaves { get; }

        public event EventHandler<LlaveUsuario>? AlRecibirNotificacionDeDispositivo;
        public event EventHandler<Mensaje>? AlRecibirNotificacionDeUsu;

        public void OnPushNotificationReceived(Context? context, INotificationMessage message)
        {
            Log.Info($"#### AZURE - New tificationMessage {message.Data}.");
            // The Azure path passes its data to the same handler the Firebase service uses.
            ProcessMessageData(message.Data!);
        }

        public void ProcessMessageData(IDictionary<string, string> data)
        {
            // A null result means the data produced no message, and nothing else happens.
            var mensaje = GesMensajes.SaveAndGetMensajeFromPushMessage(data);
            if (mensaje == null) return;

            // Verifico en qué Activity estoy para realizar alguna acción al respecto.
            var activity = CrossCurrentActivity.Current.Activity;

            if (mensaje.Tipo == TipoDeNotificacion.AlUsuario)
            {
                // Mensaje de Usuario
                AlRecibirNotificacionDeUsu?.Invoke(this, mensaje);
                // A user message posts a system alert unless the app is in the foreground on the
                // notifications screen or the menu screen, where subscribers to the event already
                // show it.
                if (MainApp.IsInBackground || (!(activity is NotificacionesActivity) && !(activity is MenuActivity)))
                    Notificador.Notify(mensaje);
            }
            else
            {
                // Mensaje de Dispositivo
                AlRecibirNotificacionDeDispositivo?.Invoke(this, GesLlaves.ListaOrdenada.First());
                // A device verification alert is skipped only while the configuration screen is in
                // the foreground.
                if (MainApp.IsInBackground || !(activity is ConfiguracionesActivity))
                    Notificador.Notify("Verificación Exitosa!", "Verificó: " + mensaje.EnviadoPor + ".");
            }
        }
    }
}
