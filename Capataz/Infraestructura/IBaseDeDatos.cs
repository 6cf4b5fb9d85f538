namespace CAPATAZ.Infraestructura
{
    /// <summary>
    /// Exposes only the server and database names, both read-only.
    /// </summary>
    public interface IBaseDeDatos
    {
        /// <summary>
        /// The NombreServer property retrieves the name of the server on which the database resides. Read-only.
        /// </summary>

        string NombreServer { get; }

        /// <summary>
        /// The NombreDb property retrieves the name of the database. Read-only.
        /// </summary>

        string NombreDb { get; }
    }
}
