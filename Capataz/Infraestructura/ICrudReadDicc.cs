using System.Collections.Generic;

namespace CAPATAZ.Infraestructura
{
    /// <summary>
    /// Lectura de entidades desde el Diccionario de Tango. Los filtros usan el alias T1 de la tabla.
    /// </summary>
    public interface ICrudReadDicc<T> where T : class, new()
    {
        /// <summary>
        /// where is a SQL condition on alias T1, for example "T1.IDEmpresa = 5". Callers treat a
        /// null result as "not found".
        /// </summary>
        T GetEntidad(string where);

        IReadOnlyCollection<T> GetEntidades();
    }
}
