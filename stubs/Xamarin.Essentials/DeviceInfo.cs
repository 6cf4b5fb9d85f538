// STAND-IN de Xamarin.Essentials.DeviceInfo: los datos del equipo que DeviceManager (005) pone en la descripción.
// Los da el anfitrión (el equipo en que corre la app).
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Manufacturer { get; set; } = "";

        public static string Model { get; set; } = "";

        public static string VersionString { get; set; } = "";
    }
}
