/*
 * Base for ADO.NET database engines. It holds the target database and the credentials, creates one
 * connection lazily, and sends every command through GetCommand, so each runs on this database
 * with the shared timeout. Subclasses supply the connection, adapter, connection string and access
 * checks. The query helpers build on each other: GetDataSet feeds GetDataTable, which feeds
 * GetDataRow and GetDataRows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using CAPATAZ.Exceptions;

namespace CAPATAZ.Infraestructura.Datos
{
    /// <summary>
    /// Motor de base de datos por ADO.NET: la conexión con la base de datos de una empresa (o del Diccionario)
    /// y los comandos que se ejecutan en ella. Cada motor concreto da su conexión, su adaptador y sus consultas.
    /// </summary>
    public abstract class MotorDb : ZenvefenDatos, IMotorDb
    {
        /// <summary>
        /// Null until DbConnection is first read; Dispose releases it.
        /// </summary>
        private DbConnection dbConnection;

        protected MotorDb(IBaseDeDatos baseDeDatos, string user, string pass)
        {
            BaseDeDatos = baseDeDatos;
            User = user;
            Pass = pass;
        }

        public IBaseDeDatos BaseDeDatos { get; }

        protected string User { get; }

        protected string Pass { get; }

        /// <summary>
        /// The subclass factory runs once with GenConnectionString's result, and later reads reuse
        /// that connection.
        /// </summary>
        public DbConnection DbConnection => dbConnection ?? (dbConnection = DbConnectionFactory(GenConnectionString()));

        #region Propios de cada motor
        protected abstract DbConnection DbConnectionFactory(string connectionString);
        protected abstract string GenConnectionString();
        protected abstract DbDataAdapter GetDbDataAdapter();
        protected abstract void CreaUsuZenvefenEnDataBase();
        protected abstract void CreaUsuZenvefenEnServidor();
        protected abstract TipoDeAccesoDb GetTipoAccesoDb(ref string mErr);
        protected abstract bool UsuZenvefenDadoDeBajaEnBaseDeDatos();
        protected abstract bool HayLoginUsuZenvefenEnServidor();
        protected abstract bool TryConnection(string user, string pass, out MotorDb motorDb);
        public abstract void ExisteBaseDatos();
        public abstract MotorDbProperties GetMotorDbProperties();
        #endregion

        /// <summary>
        /// Un motor del mismo tipo, para la misma base de datos, con otro usuario.
        /// </summary>
        protected MotorDb GetNewInstance(string user, string pass) => (MotorDb)Activator.CreateInstance(GetType(), BaseDeDatos, user, pass);

        /// <summary>
        /// Opens the connection on first use; if it is already open, it is brought back to
        /// BaseDeDatos.NombreDb before each command.
        /// </summary>
        private DbCommand GetCommand(string commandText)
        {
            if (DbConnection.State != ConnectionState.Open)
                DbConnection.Open();
            else if (DbConnection.Database != BaseDeDatos.NombreDb)
                DbConnection.ChangeDatabase(BaseDeDatos.NombreDb); // un USE anterior la dejó en otra base
            var command = DbConnection.CreateCommand();
            command.CommandText = commandText;
            command.CommandTimeout = ZENVEFENCommandTimeout;
            return command;
        }

        /// <summary>
        /// The checks run in order: inaccessible, then single-user, then the user being removed.
        /// The first one that fails throws; the inaccessible case carries GetTipoAccesoDb's
        /// message.
        /// </summary>
        public void CheckAccesoDeBaseDeDatos()
        {
            string mErr = "";
            var acceso = GetTipoAccesoDb(ref mErr);
            if (acceso == TipoDeAccesoDb.Inaccesible)
                throw new FalloDeConexionException(mErr);
            if (acceso == TipoDeAccesoDb.SingleUser)
                throw new FalloDeConexionException($"La Base de Datos '{BaseDeDatos.NombreDb}' está en uso exclusivo (SINGLE_USER).");
            if (UsuZenvefenDadoDeBajaEnBaseDeDatos())
                throw new UserNotInDbException($"El usuario '{User}' está dado de baja en la Base de Datos '{BaseDeDatos.NombreDb}'.");
        }

        public int ExecuteCommand(string commandText)
        {
            using (var command = GetCommand(commandText))
                return command.ExecuteNonQuery();
        }

        public DbDataReader GetDataReader(string commandText) => GetDataReader(commandText, CommandBehavior.Default);

        public DbDataReader GetDataReader(string commandText, CommandBehavior commandBehavior)
        {
            using (var command = GetCommand(commandText))
                return command.ExecuteReader(commandBehavior);
        }

        public DataSet GetDataSet(string commandText)
        {
            var dataSet = new DataSet();
            using (var adapter = GetDbDataAdapter())
            {
                adapter.SelectCommand = GetCommand(commandText);
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        public DataTable GetDataTable(string commandText)
        {
            var dataSet = GetDataSet(commandText);
            // With several result sets the last one is returned. With none, an empty DataTable is
            // returned, so GetDataRow gives null and GetDataRows gives an empty list.
            return dataSet.Tables.Count > 0 ? dataSet.Tables[dataSet.Tables.Count - 1] : new DataTable();
        }

        public DataRow GetDataRow(string commandText) => GetDataTable(commandText).AsEnumerable().FirstOrDefault();

        public IList<DataRow> GetDataRows(string commandText) => GetDataTable(commandText).AsEnumerable().ToList();

        public T GetEscalar<T>(string commandText) where T : IConvertible
        {
            object valor;
            using (var command = GetCommand(commandText))
                valor = command.ExecuteScalar();
            // Null or DBNull gives default(T), for example 0 for int. Other values go through
            // Convert.ChangeType, which throws when they cannot convert.
            return valor == null || valor is DBNull ? default(T) : (T)Convert.ChangeType(valor, typeof(T));
        }

        protected override void Dispose(bool disposing)
        {
            // Only Dispose(true) releases the connection, and only if it was created.
            if (disposing)
                dbConnection?.Dispose();
            base.Dispose(disposing);
        }
    }
}
