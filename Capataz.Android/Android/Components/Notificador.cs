/*
 * Posts Android notifications on one channel and groups them. Each Notify call gets the next
 * positive id from a shared counter. When two or more notifications of a group are active, a
 * summary is posted under a negative id taken from the group name's hash, so summaries never
 * collide with regular ids. CreateChannel must have run on API 26 and above, otherwise
 * notifications on that channel are not shown.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Capataz.Modelo.Mob;
using AndroidColor = System.Drawing.Color;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;
using CAPATAZ;
using Android.Service.Notification;
using AndroidX.Core.App;

namespace Capataz.Android.Components
{
    public static class Notificador
    {
        private static readonly Log Log = LogManager.GetLogger(typeof(Notificador));
        private static readonly object lockId = new object();

        /// <summary>
        /// Last id used; the first notification gets 1 because Notify pre-increments it.
        /// </summary>
        public static int Id { get; private set; } = 0;

        /// <summary>
        /// Example: 1 gives "1 Nuevo mensaje" and 3 gives "3 Nuevos mensajes".
        /// </summary>
        private static string ArmaTextoMensajes(int cantidad)
        {
            if (cantidad == 1)
                return $"{cantidad} Nuevo mensaje";
            return $"{cantidad} Nuevos mensajes";
        }

        /// <summary>
        /// Empty title, text or group are skipped, so a summary built with "" and "" carries only
        /// the group and icons.
        /// </summary>
        private static global::Android.App.Notification BuildNotification(string tit, string txt, string grupo, PendingIntent pendingIntent, NotificationCompat.Builder builder, bool isSummary = false)
        {
            if (!string.IsNullOrWhiteSpace(tit))
                builder.SetContentTitle(tit);

            if (!string.IsNullOrWhiteSpace(txt))
                builder.SetContentText(txt);

            if (!string.IsNullOrWhiteSpace(grupo))
                builder.SetGroup(grupo);

            var bitmap = BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Mipmap.ic_stat_poncho);

            builder.SetLargeIcon(bitmap)
                .SetContentIntent(pendingIntent)
                .SetAutoCancel(true)
                .SetOngoing(false)
                .SetColor(AndroidColor.DodgerBlue.ToArgb());

            // API 28 and above use one small icon; older versions use another.
            if ((int)Build.VERSION.SdkInt > 27)
            {
                builder.SetSmallIcon(Resource.Mipmap.ic_stat_poncho);
            }
            else
            {
                builder.SetSmallIcon(Resource.Mipmap.ic_stat_new);
            }

            // Summaries are flagged as the group's summary, and regular notifications show a count
            // of 1.
            if (isSummary)
            {
                var count = GetNotifActivas(grupo);
                builder.SetGroupSummary(true);
            }
            else builder.SetNumber(1);

            return builder.Build();
        }

        private static void CreateNotificationGroup(string grupo)
        {
            // No summary is posted for fewer than two active regular notifications. On API below
            // 23 the count is always 0, so no summary is ever built there.
            if (GetNotifActivas(grupo) < 2) return;

            var context = Application.Context;

            var intentos = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
            intentos.AddFlags(ActivityFlags.ClearTop);
            intentos.PutExtra("Notificacion", true);

            using var builder = new NotificationCompat.Builder(context, "Cz19911001");
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService)!;

            var pendingIntent = PendingIntent.GetActivity(context, 0, intentos, PendingIntentFlags.UpdateCurrent);
            var notification = BuildNotification("", "", grupo, pendingIntent, builder, true);
            // The notification id is the negation of the absolute hash, so it is zero or below,
            // and the same group always replaces the same summary.
            var notID = Math.Abs(grupo.GetHashCode()) * -1;


            notificationManager.Notify(notID, notification);
        }

        private static int GetNotifActivas(string grupo)
        {
            // Active notifications can only be listed from API 23.
            if ((int)Build.VERSION.SdkInt < 23) return 0;
            var nm = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService)!;
#pragma warning disable CA1416
            var activas = nm.GetActiveNotifications();
        #pragma warning restore CA1416
            return
                // Excluyo las de Resumen
                activas!.Where(x => x.Id > 0 && x.GroupKey!.EndsWith(grupo)).Count()
                ;
        }

        public static void CreateChannel()
        {
            // Channels exist only from API 26; earlier versions post without one.
            if ((int)Build.VERSION.SdkInt < 26) return;
            var channel = new NotificationChannel("Cz19911001", "NotificacionesCAPATAZ", NotificationImportance.Default)
            {
                LightColor = AndroidColor.DodgerBlue.ToArgb(),
                LockscreenVisibility = NotificationVisibility.Private
            };
            var notificationManager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService)!;
            notificationManager.CreateNotificationChannel(channel);
        }

        public static void Notify(Mensaje msg)
        {
            // User messages always go into the shared "NotifCzGroup" group.
            Notify(msg.Titulo, "Envió: " + msg.EnviadoPor + ".", "NotifCzGroup");
        }

        public static void Notify(string tit, string txt)
        {
            // An empty group means no grouping and no summary.
            Notify(tit, txt, "");
        }

        public static void Notify(string tit, string txt, string grupo)
        {
            var context = Application.Context;

            var intentos = context.PackageManager!.GetLaunchIntentForPackage(context.PackageName!);
            intentos.AddFlags(ActivityFlags.ClearTop);
            // The launch intent reopens the app with a "Notificacion" flag and clears the
            // activities above it.
            intentos.PutExtra("Notificacion", true);

            using var builder = new NotificationCompat.Builder(context, "Cz19911001");
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService)!;

            // Request code 0 with UpdateCurrent means every notification shares one PendingIntent,
            // and each call updates its extras.
            var pendingIntent = PendingIntent.GetActivity(context, 0, intentos, PendingIntentFlags.UpdateCurrent);
            var notification = BuildNotification(tit, txt, grupo, pendingIntent, builder);

            // The lock keeps two threads from getting the same id.
            lock (lockId)
            {
                notificationManager.Notify(++Id, notification);
            }

            // Runs after posting, so the new notification is counted when deciding whether to post
            // a summary.
            if (!string.IsNullOrWhiteSpace(grupo)) CreateNotificationGroup(grupo);
        }

        public static void Refresh()
        {
            Refresh("NotifCzGroup");
        }

        /// <summary>
        /// Re-checks the group and posts or updates its summary, for example after notifications
        /// have been dismissed.
        /// </summary>
        public static void Refresh(string grupo)
        {
            CreateNotificationGroup(grupo);
        }
    }

}
