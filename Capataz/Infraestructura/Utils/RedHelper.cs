/*
 * Checks network reachability in three ways: whether a network interface is up, whether any host
 * in HostsDeInternet answers a ping, and whether a URL returns a response. Every check starts from
 * HayRed and turns exceptions into false. The byte overloads only build a dotted address string
 * and delegate to the string versions. HostsDeInternet and UrlHubDeNotificaciones are settable
 * static state shared by all callers.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace CAPATAZ.Infraestructura.Utils
{
    public static class RedHelper
    {
        /// <summary>
        /// mErr is changed only when the check fails.
        /// </summary>
        public static bool HayInternet(ref string mErr)
        {
            if (HayInternet()) return true;
            mErr = "Parece no haber Conexión a Internet";
            return false;
        }

        /// <summary>
        /// Los equipos a los que se hace ping para saber si hay Internet.
        /// </summary>
        public static string[] HostsDeInternet { get; set; } = { "8.8.8.8", "8.8.4.4", "203.0.113.10", "203.0.113.20" };

        /// <summary>
        /// La dirección del hub de notificaciones.
        /// </summary>
        public static string UrlHubDeNotificaciones { get; set; } = "https://hub-notificaciones.example";

        public static bool HayInternet(int timeoutMs = 750)
        {
            // Hosts are tried in order and Any stops at the first reply, so with no replies this
            // can take about the host count times timeoutMs.
            return HayRed() && HostsDeInternet.Any(host => HayPing(host, timeoutMs));
        }
        
        public static async Task<bool> HayInternetAsync(int timeoutMs = 750)
        {
            var res = HayRed();
            if (res)
            {
                res = false;
                // Pings run one after another; once res is true the || short-circuits and later
                // hosts are not pinged.
                foreach (var host in HostsDeInternet)
                    res = res || await HayPingAsync(host, timeoutMs).ConfigureAwait(false);
            }

            return res;
        }

        public static bool HayPing(string host, int timeoutMs = 750)
        {
            if (!HayRed()) return false;
            // Any exception, such as an unresolvable host name, is reported as false.
            try
            {
                using var ping = new Ping();

                var reply = ping.Send(host, timeoutMs);
                return reply.Status == IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool HayPing(byte b4, byte b3, byte b2, byte b1, int timeoutMs = 750)
        {
            // b4 becomes the first octet and b1 the last.
            var host = $"{b4}.{b3}.{b2}.{b1}";
            return HayPing(host, timeoutMs);
        }

        public static async Task<bool> HayPingAsync(byte b1)
        {
            // The three leading octets are 0.
            return await HayPingAsync(0, 0, 0, b1).ConfigureAwait(false);
        }

        public static async Task<bool> HayPingAsync(string host, int timeoutMs = 750)
        {
            if (!HayRed()) return false;
            try
            {
                using var ping = new Ping();

                var reply = await ping.SendPingAsync(host, timeoutMs).ConfigureAwait(false);
                return reply.Status == IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static async Task<bool> HayPingAsync(byte b4, byte b1)
        {
            // The missing middle octets are filled with 0.
            return await HayPingAsync(b4, 0, 0, b1).ConfigureAwait(false);
        }

        public static async Task<bool> HayPingAsync(byte b4, byte b3, byte b1)
        {
            return await HayPingAsync(b4, b3, 0, b1).ConfigureAwait(false);
        }

        public static async Task<bool> HayPingAsync(byte b4, byte b3, byte b2, byte b1, int timeoutMs = 750)
        {
            var host = $"{b4}.{b3}.{b2}.{b1}";
            return await HayPingAsync(host, timeoutMs).ConfigureAwait(false);
        }

        public static bool HayRed()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static async Task<bool> IsAzureOnLineAsync()
        {
            // Uses the default internet check and timeout of IsOnLineAsync.
            return await IsOnLineAsync(UrlHubDeNotificaciones);
        }

        public static async Task<bool> IsOnLineAsync(string url, bool isInternet = true, int timeoutMs = 750)
        {
            if (!HayRed()) return false;
            // 1) Comprobar si hay conexión a internet
            if (isInternet)
                if (!await HayInternetAsync(timeoutMs)) return false;

            // 2) Comprobar si la URL responde
            try
            {
                if (!url.StartsWith("http:") && !url.StartsWith("https:") && !url.StartsWith("file:") &&
                    !url.StartsWith("ftp:"))
                    url = "http://" + url;
                var request = (HttpWebRequest) WebRequest.Create(url);
                request.KeepAlive = false;
                request.Timeout = timeoutMs;
                using (await Task.Run(() => request.GetResponse()).ConfigureAwait(false)) // Timeout no rige en GetResponseAsync
                {
                    return true;
                }
            }
            catch
            {
                // Any failure ends here and returns false, including a timeout or an error HTTP
                // status, which GetResponse raises as a WebException.
                return false;
            }
        }
    }
}
