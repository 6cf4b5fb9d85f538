using System;
using System.Data;
using System.Linq;

namespace CAPATAZ.Infraestructura
{
    /// <summary>
    /// Callers own disposal, and every source also exposes NumInstancia and Name through
    /// IDatosInstancia.
    /// </summary>
    public interface IContextSource : IDisposable, IDatosInstancia
    {
        /// <summary>
        /// Separate from NombreDb and NombreServidor below; nothing here requires the two sets of
        /// names to match.
        /// </summary>
        IBaseDeDatos BaseDeDatos { get; }

        /// <summary>
        /// Obtiene la cadena de conexión del origen. Pueden no ser iguales con la que se inicializó el origen cuando se reemplazan,
        /// por ejemplo, las palabras clave, como 1) el nombre del servidor por un alias o una dirección IP, 2) el nombre de la base de datos inicial, etc.
        /// </summary>
        /// <returns>La cadena de conexión del origen.</returns>

        string GetConnStringAdoNet();

        /// <summary>
        /// The result is a PLINQ query, so rows may be processed in parallel and in no fixed order
        /// unless AsOrdered is applied.
        /// </summary>
        ParallelQuery<DataRow> GetDataRows(string tSql);

        DataTable GetDataTable(string tSql);

        T GetValue<T>(string tSql);

        /// <summary>
        /// Obtiene el nombre de la base de datos del origen.
        /// </summary>
        string NombreDb { get; }

        /// <summary>
        /// Obtiene el nombre del servidor del origen.
        /// </summary>
        string NombreServidor { get; }

        /// <summary>
        /// Obtiene el nombre de usuario del origen.
        /// </summary>
        string NombreUsuario { get; }
    }
}
