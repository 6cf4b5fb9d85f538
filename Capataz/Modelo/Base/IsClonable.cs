/*
 * Lets derived data objects produce copies of themselves through MemberwiseClone.
 */
using CAPATAZ.Infraestructura;

namespace CAPATAZ.Modelo.Base
{
    public abstract class IsClonable : HasData, IIsClonable
    {
        // Clonable
        public T      Clone<T>() where T : IIsClonable => (T)MemberwiseClone(); // IIsClonable
        /// <summary>
        /// Delegates to the generic form; copies are shallow, so referenced objects stay shared.
        /// </summary>
        public IIsClonable Clone()                      => Clone<IIsClonable>();
    }
}
