/*
 * Receives the Notification Hubs callback raised when a device installation is saved. It logs the
 * installation's fields and passes its push channel token to AlRegistrarDispositivo subscribers.
 */
using System;
using Android.Runtime;
using Capataz.Negocio.Mob;
using WindowsAzure.Messaging.NotificationHubs;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;

namespace Capataz.Android.Components
{
    public class InstallationListener : Java.Lang.Object, IInstallationAdapterListener, IInstallationListenerEvents
    {
        /// <summary>
        /// Raised with the installation's PushChannel value, the token the device registered under.
        /// </summary>
        public event EventHandler<string?>? AlRegistrarDispositivo;

        private static readonly Log Log = LogManager.GetLogger(typeof(InstallationListener));

        public void OnInstallationSaved(Installation? installation)
        {
            Log.Debug($"######## FCM Registration={installation}");
            Log.Debug($"New Installation: {installation}");
            Log.Debug("  InstallationId: " + installation.InstallationId);
            Log.Debug("           Token: " + installation.PushChannel);
            Log.Debug("          UserId: " + installation.UserId);
            Log.Debug($"            Tags: {installation.Tags}");
            Log.Debug($"      Expiration: {installation.Expiration}");
            // Subscribers get only the token, not the whole installation.
            AlRegistrarDispositivo?.Invoke(this, installation.PushChannel);
        }
        
    }
}
