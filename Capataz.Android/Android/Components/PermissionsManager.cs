using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Capataz.Android.Components
{
    /// <summary>
    /// Both helpers return true only for Granted, so any other status counts as not granted.
    /// CheckAndRequestAsync asks the user only when the check fails.
    /// </summary>
    public static class PermissionsManager
    {
        /// <summary>
        /// Si el permiso ya está concedido.
        /// </summary>
        public static async Task<bool> IsOk<TPermission>() where TPermission : Permissions.BasePermission, new()
            => await Permissions.CheckStatusAsync<TPermission>() == PermissionStatus.Granted;

        /// <summary>
        /// Si el permiso está concedido; si no, se lo pide al usuario.
        /// </summary>
        public static async Task<bool> CheckAndRequestAsync<TPermission>() where TPermission : Permissions.BasePermission, new()
            => await IsOk<TPermission>() || await Permissions.RequestAsync<TPermission>() == PermissionStatus.Granted;
    }
}
