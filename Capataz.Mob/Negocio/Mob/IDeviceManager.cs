/*
 * Gives the device's MobileDevice; MainApp registers DeviceManager as its singleton.
 */
using Capataz.Modelo.Mob;

namespace Capataz.Negocio.Mob
{
  public interface IDeviceManager
  {
    MobileDevice MobileDevice { get; }
  }
}
