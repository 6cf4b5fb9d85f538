// STAND-IN de Android.App (Mono.Android): la Application que el anfitrión crea primero (su paquete, sus recursos y su
// NotificationManager, que guarda los canales, las notificaciones publicadas y las activas), las Activity y su ciclo
// de vida (lo maneja el anfitrión con Instrumentation, como Android), y los atributos del manifiesto.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Service.Notification;
using Android.Views;

namespace Android.App
{
    public class Application : Context
    {
        private readonly Resources resources;
        private readonly PackageManager packageManager;
        private readonly NotificationManager notificationManager;
        private readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
            var apk = GetType().Assembly;
            resources = new Resources(apk);
            packageManager = new PackageManager(apk);
            notificationManager = new NotificationManager(packageManager.Paquete);
            Context = this;
        }

        /// <summary>La app que corre: la última creada.</summary>
        public static Context Context { get; private set; }

        public override Context ApplicationContext => this;

        public override Resources Resources => resources;

        public override string PackageName => packageManager.Paquete;

        public override PackageManager PackageManager => packageManager;

        /// <summary>
        /// Any name other than NotificationService gives null in this stub, while Android's Context
        /// returns the matching system service for its other names.
        /// </summary>
        public override Java.Lang.Object GetSystemService(string name) => name == NotificationService ? notificationManager : null;

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);

        internal static void AvisaCiclo(Activity activity, bool resumida)
        {
            foreach (var callback in ((Application)Context).callbacks.ToList())
                if (resumida) callback.OnActivityResumed(activity);
                else callback.OnActivityPaused(activity);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);
        }
    }

    public class Activity : Context
    {
        /// <summary>Lo que muestra en pantalla.</summary>
        public View ContentView { get; private set; }

        public bool IsFinishing { get; private set; }

        /// <summary>Si se cerró con FinishAffinity (ella y las de debajo en la tarea).</summary>
        public bool FinishedAffinity { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume() => Application.AvisaCiclo(this, true);

        protected virtual void OnPause() => Application.AvisaCiclo(this, false);

        public void SetContentView(View view) => ContentView = view;

        /// <summary>
        /// In this stub the action runs at once on the caller's thread. Android posts it to the UI
        /// thread when it is called from another thread.
        /// </summary>
        public void RunOnUiThread(Action action) => action();

        /// <summary>
        /// This stub only sets IsFinishing. In Android, Finish also takes the activity through
        /// pause, stop and destroy.
        /// </summary>
        public void Finish() => IsFinishing = true;

        public void FinishAffinity()
        {
            FinishedAffinity = true;
            Finish();
        }

        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);

        internal void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();
    }

    /// <summary>Lo que hace Android con la app: crearla y llevar el ciclo de vida de sus Activity.</summary>
    public class Instrumentation
    {
        public void CallApplicationOnCreate(Application app) => app.OnCreate();

        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);

        public void CallActivityOnResume(Activity activity) => activity.PerformResume();

        public void CallActivityOnPause(Activity activity) => activity.PerformPause();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;

        public string[] Actions { get; }
    }

    public enum NotificationImportance
    {
        Default = 3
    }

    public enum NotificationVisibility
    {
        Private = 0
    }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; }

        public NotificationImportance Importance { get; }

        public int LightColor { get; set; }

        public NotificationVisibility LockscreenVisibility { get; set; }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x08000000
    }

    public class PendingIntent
    {
        private PendingIntent(Intent intent, PendingIntentFlags flags)
        {
            Intent = intent;
            Flags = flags;
        }

        public Intent Intent { get; }

        public PendingIntentFlags Flags { get; }

        /// <summary>
        /// This stub ignores the context and requestCode and returns a new object on each call.
        /// Android matches existing PendingIntents by request code and intent, and UpdateCurrent
        /// replaces the extras of the match.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(intent, flags);
    }

    /// <summary>Lo que arma NotificationCompat.Builder.</summary>
    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public string ContentTitle { get; internal set; }
        public string ContentText { get; internal set; }
        public string Group { get; internal set; }
        public Graphics.Bitmap LargeIcon { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public bool Ongoing { get; internal set; }
        public int Color { get; internal set; }
        public int SmallIcon { get; internal set; }
        public bool GroupSummary { get; internal set; }
        public int Number { get; internal set; }

        internal Notification Copia() => (Notification)MemberwiseClone();
    }

    public class NotificationManager : Java.Lang.Object
    {
        private readonly string paquete;
        private readonly Dictionary<int, Notification> activas = new Dictionary<int, Notification>();

        internal NotificationManager(string paquete) => this.paquete = paquete;

        public IDictionary<string, NotificationChannel> Channels { get; } = new Dictionary<string, NotificationChannel>();

        /// <summary>Todas las publicadas, en orden, con su id.</summary>
        public IList<(int Id, Notification Notification)> Posted { get; } = new List<(int, Notification)>();

        public void CreateNotificationChannel(NotificationChannel channel) => Channels[channel.Id] = channel;

        public void Notify(int id, Notification notification)
        {
            Posted.Add((id, notification));
            activas[id] = notification;
        }

        /// <summary>El usuario la descarta.</summary>
        public void Cancel(int id) => activas.Remove(id);

        public StatusBarNotification[] GetActiveNotifications()
            => activas.Select(a => new StatusBarNotification(a.Key, a.Value,
                "0|" + paquete + "|" + (a.Value.Group != null ? "g:" + a.Value.Group : a.Key + "|null|10001"))).ToArray();
    }
}

namespace Android.Service.Notification
{
    public class StatusBarNotification
    {
        internal StatusBarNotification(int id, global::Android.App.Notification notification, string groupKey)
        {
            Id = id;
            Notification = notification;
            GroupKey = groupKey;
        }

        public int Id { get; }

        public global::Android.App.Notification Notification { get; }

        public string GroupKey { get; }
    }
}
