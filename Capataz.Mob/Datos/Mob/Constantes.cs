/*
 * Defines the SQLite open flags: read-write, create when missing, serialized mutex and shared
 * cache.
 */
using SQLite;

namespace Capataz.Datos.Mob
{
    internal static class Constantes
    {
        public const SQLiteOpenFlags Flags = SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.SharedCache;
    }
}
