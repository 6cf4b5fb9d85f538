/*
 * Exposes the process-wide TinyIoC container through one shared static property.
 */
using TinyIoC;

namespace Capataz.Datos.Mob
{
    public static class App
    {
        public static TinyIoCContainer Container { get; } = TinyIoCContainer.Current;
    }
}
