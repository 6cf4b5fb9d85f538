// STAND-IN de Plugin.CurrentActivity: la Activity que está al frente. Init la sigue por el ciclo de vida de la app.
using Android.App;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity : Application.IActivityLifecycleCallbacks
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; set; }

        public void Init(Application application) => application.RegisterActivityLifecycleCallbacks(this);

        void Application.IActivityLifecycleCallbacks.OnActivityResumed(Activity activity) => Activity = activity;

        void Application.IActivityLifecycleCallbacks.OnActivityPaused(Activity activity)
        {
        }
    }
}
