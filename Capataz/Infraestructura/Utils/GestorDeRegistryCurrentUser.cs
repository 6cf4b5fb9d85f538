/*
 * Registry manager rooted at the current user hive.
 */
using Microsoft.Win32;

namespace CAPATAZ.Infraestructura.Utils
{
    public class GestorDeRegistryCurrentUser : GestorDeRegistry
    {
        public GestorDeRegistryCurrentUser() : base(Registry.CurrentUser) {}
    }
}
