// STAND-IN de Microsoft.Azure.NotificationHubs (el SDK de Azure Notification Hubs para el servidor) y del hub
// que está detrás, que estas máquinas no tienen. Sólo los miembros que llama AzureHub (004). Cada hub vive en
// memoria, uno por endpoint y nombre de hub: sus registraciones, por id y por canal (PnsHandle), con sus tags y
// su vencimiento. El hub borra las vencidas.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Azure.NotificationHubs
{
    public enum NotificationPlatform { Adm, Apns, Baidu, Mpns, Fcm, Wns }

    public class NotificationHubClient
    {
        private static readonly Dictionary<string, Hub> hubs = new Dictionary<string, Hub>(StringComparer.OrdinalIgnoreCase);
        private readonly Hub hub;

        private NotificationHubClient(Hub hub) => this.hub = hub;

        /// <summary>Un cliente del hub <paramref name="notificationHubPath"/> del namespace que nombra el Endpoint de la cadena.</summary>
        public static NotificationHubClient CreateClientFromConnectionString(string connectionString, string notificationHubPath)
        {
            var endpoint = connectionString.Split(';').Select(p => p.Trim())
                .FirstOrDefault(p => p.StartsWith("Endpoint=", StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("La cadena de conexión no tiene Endpoint.", nameof(connectionString));
            lock (hubs)
            {
                var clave = endpoint.Substring("Endpoint=".Length).TrimEnd('/') + "/" + notificationHubPath;
                if (!hubs.TryGetValue(clave, out var hub)) hubs[clave] = hub = new Hub();
                return new NotificationHubClient(hub);
            }
        }

        /// <summary>Cuánto vive una registración desde que se crea o actualiza (un ajuste del hub).</summary>
        public TimeSpan RegistrationTtl { get => hub.Ttl; set => hub.Ttl = value; }

        public Task<string> CreateRegistrationIdAsync() => Task.FromResult(hub.NuevoId());

        public Task<TRegistrationDescription> CreateOrUpdateRegistrationAsync<TRegistrationDescription>(TRegistrationDescription registration)
            where TRegistrationDescription : RegistrationDescription
            => Task.FromResult((TRegistrationDescription)hub.Guarda(registration));

        public Task<IEnumerable<RegistrationDescription>> GetRegistrationsByChannelAsync(string pnsHandle, int top)
            => Task.FromResult(hub.Busca(r => r.PnsHandle == pnsHandle).Take(top));

        public Task DeleteRegistrationsByChannelAsync(string pnsHandle) => Task.FromResult(hub.Borra(r => r.PnsHandle == pnsHandle));

        public Task DeleteRegistrationAsync(RegistrationDescription registration)
            => Task.FromResult(hub.Borra(r => r.RegistrationId == registration.RegistrationId));

        private sealed class Hub
        {
            private readonly List<RegistrationDescription> registraciones = new List<RegistrationDescription>();
            private long ultimoId;

            public TimeSpan Ttl { get; set; } = TimeSpan.FromDays(90);

            public string NuevoId()
            {
                lock (registraciones) return (++ultimoId).ToString();
            }

            public RegistrationDescription Guarda(RegistrationDescription registracion)
            {
                if (string.IsNullOrWhiteSpace(registracion.RegistrationId))
                    throw new ArgumentException("La registración no tiene RegistrationId.", nameof(registracion));
                var guardada = registracion.Copia();
                guardada.ExpirationTime = DateTime.UtcNow + Ttl;
                lock (registraciones)
                {
                    registraciones.RemoveAll(r => r.RegistrationId == guardada.RegistrationId);
                    registraciones.Add(guardada);
                }
                return guardada.Copia();
            }

            public List<RegistrationDescription> Busca(Func<RegistrationDescription, bool> condicion)
            {
                lock (registraciones)
                {
                    registraciones.RemoveAll(r => r.ExpirationTime <= DateTime.UtcNow);
                    return registraciones.Where(condicion).Select(r => r.Copia()).ToList();
                }
            }

            public int Borra(Predicate<RegistrationDescription> condicion)
            {
                lock (registraciones) return registraciones.RemoveAll(condicion);
            }
        }
    }
}
