/*
 * Extension helpers for contexts and activities: yes/no and OK dialogs that use the app name as
 * the default title, an awaitable OK dialog, the FCM token, the installed version name, and
 * closing the app. The public overloads resolve string resources and then forward to the private
 * builders.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using Android.Content;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Firebase.Messaging;
using Android.Gms.Extensions;
using Capataz.Datos.Mob;

namespace Capataz.Android
{
    public static class Utils
    {
        private static readonly Log Log = LogManager.GetLogger(typeof(Utils));

        private static void Confirma(string? title, string texto, Context cntx, EventHandler<DialogClickEventArgs> delegadoYes)
        {
            if (string.IsNullOrWhiteSpace(title))
                title = cntx.Resources.GetString(Resource.String.app_name);
            using (var builder = new AlertDialog.Builder(cntx))
            {
                // A null handler means "No" only closes the dialog.
                EventHandler<DialogClickEventArgs> delegadoNo = null;
                var messageBoxAlert = builder
                    .SetMessage(texto)
                    .SetTitle(title)
                    .SetPositiveButton("Si", delegadoYes)
                    .SetNegativeButton("No", delegadoNo)
                    .SetIcon(Resource.Mipmap.appicon)
                    .SetCancelable(true)
                    .Create();
                messageBoxAlert.Show();
            }
        }

        private static void MsgBox(string? title, string texto, Context cntx,
            EventHandler<DialogClickEventArgs>? delegadoOk = null)
        {
            if (string.IsNullOrWhiteSpace(title))
                title = cntx.Resources.GetString(Resource.String.app_name);
            // An OK dialog with a handler cannot be dismissed by back or an outside tap, so the
            // handler always runs through the button.
            var cancelable = delegadoOk == null;
            using var builder = new AlertDialog.Builder(cntx);
            var messageBoxAlert = builder
                .SetMessage(texto)
                .SetTitle(title)
                .SetNeutralButton("Ok", delegadoOk)
                .SetIcon(Resource.Mipmap.appicon)
                .SetCancelable(cancelable)
                .Create();
            messageBoxAlert.Show();
        }

        private static async Task MsgBoxAsync(string? title, string texto, Context cntx,
            EventHandler<DialogClickEventArgs>? delegadoOk = null)
        {
            // The task finishes only when OK is pressed. The callback passed below is never null,
            // so the dialog is not cancelable and cannot be closed in a way that would leave the
            // await pending.
            var tcs = new TaskCompletionSource<object?>();
            MsgBox(title, texto, cntx, (sender, args) =>
            {
                delegadoOk?.Invoke(sender, args);
                // The caller's handler runs first, then the awaiting code resumes.
                tcs.SetResult(null);
            });
            await tcs.Task;
        }

        public static void Confirma(this Context context, string texto, EventHandler<DialogClickEventArgs> delegadoYes)
        {
            Confirma(null, texto, context, delegadoYes);
        }

        public static void Confirma(this Context context, string title, string texto,
            EventHandler<DialogClickEventArgs> delegadoYes)
        {
            Confirma(title, texto, context, delegadoYes);
        }

        /// <summary>
        /// Returns the current Firebase Cloud Messaging registration token as a string.
        /// </summary>
        public static async Task<string> GetPnsToken()
        {
            var androidData = await FirebaseMessaging.Instance.GetToken();
            Log.Debug($"FCM token: {androidData}");

            return androidData.ToString();
        }

        public static string GetVersionName()
        {
            var pInfo = Application.Context.ApplicationContext.PackageManager.GetPackageInfo(
                Application.Context.ApplicationContext.PackageName, 0);
            // Falls back to "Indefinida" when the package has no version name.
            return pInfo.VersionName ?? "Indefinida";
        }

        public static void MsgBox(this Context context, int stringId, EventHandler<DialogClickEventArgs>? delegadoOk = null)
        {
            MsgBox(null, context.Resources.GetString(stringId), context, delegadoOk);
        }

        public static void MsgBox(this Context context, string texto, EventHandler<DialogClickEventArgs>? delegadoOk = null)
        {
            MsgBox(null, texto, context, delegadoOk);
        }

        public static void MsgBox(this Context context, string title, int stringId,
            EventHandler<DialogClickEventArgs>? delegadoOk = null)
        {
            MsgBox(title, context.Resources.GetString(stringId), context, delegadoOk);
        }

        public static void MsgBox(this Context context, string? title, string texto,
            EventHandler<DialogClickEventArgs>? delegadoOk = null)
        {
            MsgBox(title, texto, context, delegadoOk);
        }

        public static async Task MsgBoxAsync(this Context context, string? title, int stringId,
            EventHandler<DialogClickEventArgs>? delegadoOk = null)
        {
            await MsgBoxAsync(title, context.Resources.GetString(stringId), context, delegadoOk);
        }


        public static void SalirApp(this Activity activity)
        {
            Log.Debug("---  Saliendo de la Aplicación....");
            // API 16 and above close every activity in the task; older versions close only this
            // one.
            if ((int)Build.VERSION.SdkInt >= 16)
                activity.FinishAffinity();
            else
                activity.Finish();
        }
        
    }

}
