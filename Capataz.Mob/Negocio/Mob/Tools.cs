using CAPATAZ.Infraestructura.Utils;

namespace Capataz.Negocio.Mob
{
  /// <summary>
  /// HayInternet only forwards to RedHelper. It adds no caching, so every call pings again.
  /// </summary>
  public static class Tools
  {
    /// <summary>
    /// Si hay Internet: ping a los equipos de RedHelper.HostsDeInternet.
    /// </summary>
    public static bool HayInternet() => RedHelper.HayInternet();
  }
}
