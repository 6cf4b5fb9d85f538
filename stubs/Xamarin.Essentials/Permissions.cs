// STAND-IN de Xamarin.Essentials.Permissions: el estado de cada permiso de la app y el pedido al usuario, como
// Android: pedido uno no concedido, queda lo que el usuario conteste (lo fija el anfitrión en
// RespuestaDelUsuario); después de una negativa, ShouldShowRationale pide explicar por qué se lo necesita.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus { Unknown, Denied, Granted }

    public static class Permissions
    {
        public abstract class BasePermission { }

        /// <summary>READ_PHONE_STATE.</summary>
        public class Phone : BasePermission { }

        /// <summary>El estado de cada permiso (por su tipo); el que no está, nunca se pidió.</summary>
        public static Dictionary<Type, PermissionStatus> Estados { get; } = new Dictionary<Type, PermissionStatus>();

        /// <summary>Lo que contesta el usuario cuando la app pide un permiso.</summary>
        public static PermissionStatus RespuestaDelUsuario { get; set; } = PermissionStatus.Denied;

        /// <summary>Las veces que la app le pidió un permiso al usuario.</summary>
        public static int Pedidos { get; private set; }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => Task.FromResult(Estado<TPermission>());

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            if (Estado<TPermission>() != PermissionStatus.Granted)
            {
                Pedidos++;
                Estados[typeof(TPermission)] = RespuestaDelUsuario;
            }
            return CheckStatusAsync<TPermission>();
        }

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new()
            => Estado<TPermission>() == PermissionStatus.Denied;

        private static PermissionStatus Estado<TPermission>()
            => Estados.TryGetValue(typeof(TPermission), out var estado) ? estado : PermissionStatus.Unknown;
    }
}
