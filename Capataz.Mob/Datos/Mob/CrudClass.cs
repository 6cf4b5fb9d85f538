/*
 * Provides generic table access for one model type T over the SQLite database located by Db. Each
 * operation opens its own connection through Db.CreateConnection and disposes it before returning,
 * so calls share no connection state. The table for T is created or migrated once, in the static
 * constructor, before any member runs. Writes go through ConectaEjecutaCUD, which turns a
 * SQLiteException into a logged false result, while reads let exceptions propagate.
 */
using Capataz.Modelo.Mob;
using log4net;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Capataz.Datos.Mob
{
    public static class CrudClass<T> where T : class, IHasId, new()
    {
        /// <summary>
        /// Runs once for each closed type T, so each model type gets its table checked on first
        /// use. The logger must be set before CreaTabla, because CreaTabla logs.
        /// </summary>
        static CrudClass()
        {
            Log = LogManager.GetLogger(typeof(CrudClass<T>));
            CreaTabla();
        }

        /// <summary>
        /// Shared wrapper for writes: hands a fresh connection and a prefix such as "### Delete
        /// ###" to predicado and returns its result. It returns false only when a SQLiteException
        /// is thrown, and other exception types are not caught here.
        /// </summary>
        private static bool ConectaEjecutaCUD(T data, string nombreMetodo, Func<SQLiteConnection, T, string, bool> predicado)
        {
            bool retorno = false;
            string pref = $@"### {nombreMetodo} ###";
            try
            {
                using (SQLiteConnection conn = Db.CreateConnection())
                {
                    retorno = predicado.Invoke(conn, data, pref);
                }
            }
            catch (SQLiteException e)
            {
                Log.Error($"{pref}", e);
            }
            return retorno;
        }

        /// <summary>
        /// CreateTable returns Created for a new table, and any other result is logged as migrated.
        /// Failures are only logged, not rethrown.
        /// </summary>
        private static void CreaTabla()
        {
            string pref ="%%% ";
            try
            {
                using (SQLiteConnection conn = Db.CreateConnection())
                {
                    var res = conn.CreateTable<T>();
                    if (res == CreateTableResult.Created)
                    {
                        pref +=$@"Tabla [{typeof(T).Name}] -> Creada.";
                    }
                    else
                    {
                        pref +=$@"Tabla [{typeof(T).Name}] -> Migrada.";
                    }
                }
                Log.Debug(pref);
            }
            catch (SQLiteException e)
            {
                pref += $@"Error al intentar crear la Tabla [{typeof(T).Name}]";
                Log.Error(pref, e);
            }
        }

        private static ILog Log { get; }

        public static bool Delete(T data)
        {
            // Returns true even when no row matched, because the count from conn.Delete is
            // ignored.
            return ConectaEjecutaCUD(data, MethodBase.GetCurrentMethod().Name, (conn, datos, pref) =>
            {
                conn.Delete(datos);
                Log.Info($@"{pref} en Tabla [{typeof(T).Name}]");
                Log.Debug($"{pref} Datos: {datos}");
                return true;
            });
        }

        /// <summary>
        /// Metodo que devuelve el numero de registros totales en la Tabla.
        /// </summary>
        /// <returns>TOTAL Registros en la Tabla</returns>
        public static int FindNumberRecords()
        {
            using (SQLiteConnection conn = Db.CreateConnection())
            {
                return conn.Table<T>().Count();
            }
        }

        /// <summary>
        /// Metodo que devuelve el numero de registros filtrados en la Tabla.
        /// </summary>
        /// <returns>Numero de registros</returns>
        /// <param name="where">Filtro para encontrar registros en la Tabla</param>
        public static int FindNumberRecords(Func<T, bool> where)
        {
            using (SQLiteConnection conn = Db.CreateConnection())
            {
                // The filter is a Func, not an expression, so Count runs in memory: every row is
                // read from the table and then tested.
                return conn.Table<T>().Count(where);
            }
        }
        
        public static bool InsertUpdate(T data)
        {
            return ConectaEjecutaCUD(data, MethodBase.GetCurrentMethod().Name, (conn, datos, pref) =>
            {
                // Update returns the number of rows it changed. Zero means no row has this primary
                // key, for example a new record with Id 5 not yet stored, so the record is
                // inserted.
                if (conn.Update(datos) == 0) //el registro NO existe
                {
                    conn.Insert(datos);
                    Log.Info($@"{pref} en Tabla: [{typeof(T).Name}] => INSERT");
                    Log.Debug($"{pref} Datos: {datos}");
                }
                else //el registro EXISTE
                {
                    Log.Info($"{pref} en Tabla:{typeof(T).Name} => UPDATE");
                    Log.Debug($"{pref} Datos: {datos}");
                }
                return true;
            });
        }

        /// <summary>
        /// Metodo que actualiza o inserta una Lista de datos a la vez.
        /// </summary>
        /// <returns>TRUE -> OK<br/>FALSE -> KO</returns>
        /// <param name="dataEnum">Lista de datos de tipo T</param>
        public static bool InsertUpdateAllData(IEnumerable<T> dataEnum)
        {
            bool retorno = false;
            string pref = $@"### {MethodBase.GetCurrentMethod().Name} ### ";
            try
            {
                using (SQLiteConnection conn = Db.CreateConnection())
                {
                    // ToList forces every update to run first, and then only the items whose
                    // update changed zero rows are inserted. An error inside rolls the whole batch
                    // back before the exception reaches the catch.
                    conn.RunInTransaction(() => dataEnum.Where(d => conn.Update(d) == 0).ToList().ForEach(d => conn.Insert(d)));
                    // This count covers every item passed in, inserted plus updated, and it
                    // enumerates dataEnum again.
                    Log.Info($"{pref} {dataEnum.ToList().Count()} " +
                        $"Insertados/Actualizados en Tabla [{typeof(T).Name}]");
                    retorno = true;
                }
            }
            catch (SQLiteException e)
            {
                Log.Error($"{pref} {e.Message}", e);
            }
            return retorno;
        }

        public static List<T> SelectAll()
        {

                using (SQLiteConnection conn = Db.CreateConnection())
                {
                    // ToList reads the rows while the connection is still open, before using
                    // disposes it.
                    return conn.Table<T>().ToList();
                }

        }

        /// <summary>
        /// Metodo que SELECCIONA los datos de la Tabla filtrados.
        /// </summary>
        /// <returns>Lista de datos</returns>
        /// <param name="where">Filtro para encontrar registros</param>
        public static List<T> SelectWhere(Func<T, bool> where)
        {
            using (SQLiteConnection conn = Db.CreateConnection())
            {
                // As in FindNumberRecords, the Func filter runs in memory after every row has been
                // read.
                return conn.Table<T>().Where(where).ToList();
            }
        }

        public static bool Update(T data)
        {
            return ConectaEjecutaCUD(data, MethodBase.GetCurrentMethod().Name, (conn, datos, pref) =>
            {
                // The affected-row count is ignored, so true is returned even when no row had this
                // key.
                conn.Update(datos);
                Log.Info($"{pref} en Tabla [{typeof(T).Name}]");
                Log.Debug($"{pref} Datos: {datos}");
                return true;
            });
        }

    }
}
