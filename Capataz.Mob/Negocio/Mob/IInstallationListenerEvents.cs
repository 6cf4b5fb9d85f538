using System;

namespace Capataz.Negocio.Mob
{
  /// <summary>
  /// Implementers raise AlRegistrarDispositivo with the token string as its argument.
  /// </summary>
  public interface IInstallationListenerEvents
  {
    /// <summary>
    /// El hub guardó la instalación del dispositivo: lleva su token (PushChannel).
    /// </summary>
    event EventHandler<string> AlRegistrarDispositivo;
  }
}
