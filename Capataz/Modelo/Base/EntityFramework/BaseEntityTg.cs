using System;

namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Base de las entidades de las tablas de Tango.
    /// </summary>
    public abstract class BaseEntityTg : BaseEF
    {
        /// <summary>
        /// Hides the inherited CompararCon and passes the same arguments to
        /// EntidadPOCO.CompararCon.
        /// </summary>
        protected new bool CompararCon<T>(T otro, Func<T, bool> funcion) where T : class => EntidadPOCO.CompararCon(otro, funcion);
    }
}
