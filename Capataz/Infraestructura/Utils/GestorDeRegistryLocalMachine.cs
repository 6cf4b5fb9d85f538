/*
 * Registry manager rooted at the local machine hive.
 */
using Microsoft.Win32;

namespace CAPATAZ.Infraestructura.Utils
{
    public class GestorDeRegistryLocalMachine : GestorDeRegistry
    {
        public GestorDeRegistryLocalMachine() : base(Registry.LocalMachine) {}
    }
}
