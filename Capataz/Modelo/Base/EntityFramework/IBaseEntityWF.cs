/*
 * Extends IBaseEntityCz with an entity's current and previous EstadoWfEf.
 */
using CAPATAZ.Modelo.WF;

namespace CAPATAZ.Modelo.Base.EntityFramework
{
    public interface IBaseEntityWf : IBaseEntityCz
    {
        EstadoWfEf Estado { get; set; }
        EstadoWfEf EstadoPrevio { get; set; }
    }
}
