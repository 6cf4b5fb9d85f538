// STAND-IN de Plugin.DeviceInfo (Xam.Plugin.DeviceInfo): el id del equipo (el ANDROID_ID, 16 cifras hexadecimales).
// Se crea al azar; el anfitrión puede dar el suyo.
using System;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }

    public class DeviceInfoImplementation
    {
        public string Id { get; set; } = Guid.NewGuid().ToString("N").Substring(0, 16);
    }
}
