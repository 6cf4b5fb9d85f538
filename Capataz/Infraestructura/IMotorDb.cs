namespace CAPATAZ.Infraestructura
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using CAPATAZ.Infraestructura.Datos;

	/// <summary>
	/// Contract for running commands against a database. Every query method takes the full command
	/// text with no separate parameter list. A returned DbDataReader keeps its connection busy
	/// until closed, so callers should dispose it.
	/// </summary>
	public interface IMotorDb
	{
		IBaseDeDatos BaseDeDatos { get; }

		///<summary>
		/// Comprueba que podamos crear una conexion
		///</summary>
		///<exception cref="FalloDeConexionException">Si no hubo éxito estableciendo la conexión</exception>
		///<exception cref="UserNotInDbException">Si el usuario está dado de baja para acceder a la base de datos</exception>
		void CheckAccesoDeBaseDeDatos();

		///<summary>
		/// Ejecuta el comando especificado.
		///</summary>
		///<returns>Cantidad de filas afectadas</returns>
		int ExecuteCommand(string commandText);

		///<exception cref="NotAnyCzDataBaseException">No existe la base CapatazEnterprise</exception>
		void ExisteBaseDatos();

		///<summary>
		/// Obtiene un DataReader proveniente de ejecutar el comando comandText
		///</summary>
		DbDataReader GetDataReader(string commandText);

		///<summary>
		/// Obtiene un DataReader proveniente de ejecutar el comando comandText, y permite especificar el comportamiento del reader.
		///</summary>
		DbDataReader GetDataReader(string commandText, CommandBehavior commandBehavior);

		///<summary>
		/// Obtiene un único registro, la primera fila de la tabla resultante del comandText
		///</summary>
		///<param name="commandText">Comando a ejecutar</param>
		DataRow GetDataRow(string commandText);

		///<summary>
		/// Obtiene una lista de registros, todas las filas de la tabla resultante del comandText
		///</summary>
		///<param name="commandText">Comando a ejecutar</param>
		IList<DataRow> GetDataRows(string commandText);

		///<summary>
		/// Obtiene un Dataset proveniente de correr el comando (incorporado en 2.2.13.4)
		///</summary>
		DataSet GetDataSet(string commandText);

		///<summary>
		/// Obtiene un DataTable proveniente de correr el comando
		///</summary>
		///<param name="commandText">Comando a ejecutar</param>
		DataTable GetDataTable(string commandText);

		///<summary>
		/// Obtiene el valor escalar, la primera columna de la primera fila.
		///</summary>
		T GetEscalar<T>(string commandText) where T : IConvertible;

		/// <summary>
		/// Obtiene las propiedades del motor de base de datos seleccionado.
		/// </summary>
		MotorDbProperties GetMotorDbProperties();
	}

	/// <summary>
	/// Members have implicit values 0, 1 and 2, so reordering them changes stored or compared
	/// numbers.
	/// </summary>
	public enum TipoDeAccesoDb
	{
		/// <summary>
		/// Inaccesible is 0, so an unassigned TipoDeAccesoDb reads as Inaccesible.
		/// </summary>
		Inaccesible,
		MultiUser,
		SingleUser
	}
}
