/*
 * Locates the SQLite database file under the local application data folder and opens new
 * connections to it. The static constructor makes sure the folder exists and sets PathDb before
 * any connection is made.
 */
using log4net;
using SQLite;
using System;
using System.IO;

namespace Capataz.Datos.Mob
{
    public static class Db
    {
        private const SQLiteOpenFlags Flags = SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.SharedCache;

        private const string NombreDB = "CapatazMobile.db";

        private static readonly string path;

        static Db()
        {
            path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Log = LogManager.GetLogger(typeof(Db));
            Directory.CreateDirectory(path);
            PathDb = Path.Combine(path, NombreDB);
        }

        private static ILog Log { get; }

        /// <summary>
        /// Metodo que crea y devuelve una Conexión a la Db Sqlite.
        /// </summary>
        /// <returns>Conexion a la Db creada.</returns>
        public static SQLiteConnection CreateConnection()
        {
            try
            {
                // Each call returns a new connection that the caller must dispose. With
                // storeDateTimeAsTicks set to false, DateTime values are stored as text rather
                // than ticks.
                return new SQLiteConnection(PathDb, Flags, storeDateTimeAsTicks: false);
            }
            catch (Exception e)
            {
                Log.Error($"%%% Error al crear la Conexión en la Db: {PathDb}.", e);
                throw e;
            }
        }

        public static string PathDb { get; }
    }
}
