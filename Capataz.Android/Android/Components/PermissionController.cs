/*
 * Makes sure the phone permission is granted before the app goes on, and closes the app if it
 * isn't. Check runs CheckPhone, which returns at once when the permission is already granted.
 * Otherwise it may first show an explanation, then asks for the permission, and shows a second
 * message when the user refuses.
 */
using Android.App;
using Android.Content;
using Capataz.Datos.Mob;
using Capataz.Negocio.Mob;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static Plugin.CurrentActivity.CrossCurrentActivity;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;

namespace Capataz.Android.Components
{
    public class PermissionController
    {
        private static readonly Log Log = LogManager.GetLogger(typeof(PermissionController));

        private static async Task<bool> CheckPhone(Activity activity)
        {

            if (await PermissionsManager.IsOk<Permissions.Phone>())
                return true;

            // The explanation is shown only when Android reports that the user has refused before,
            // and the request is made after the user closes it.
            if (Permissions.ShouldShowRationale<Permissions.Phone>())
            {
                Log.Debug("Phone: ShouldShowRationale!");
                await activity.MsgBoxAsync("Atención!", Resource.String.error_no_phone_permission);
            }
            var ok = await PermissionsManager.CheckAndRequestAsync<Permissions.Phone>();
            if (!ok)
                await activity.MsgBoxAsync("Atención!", Resource.String.error_hard_refuse_phone_permission);
            return ok;
        }

        public static async Task<bool> Check(Activity activity)
         {
            var result = await CheckPhone(activity);

            // The app is closed through the activity tracked by CrossCurrentActivity, not through
            // the activity passed in.
            if (!result)
                Current.Activity.SalirApp();
            return result;
        }


    }

}
