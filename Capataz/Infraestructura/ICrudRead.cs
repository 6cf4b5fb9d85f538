using System.Collections.Generic;

namespace CAPATAZ.Infraestructura
{
    /// <summary>
    /// The class and new() constraints let implementations create T through its parameterless
    /// constructor.
    /// </summary>
    public interface ICrudRead<T> where T : class, new()
    {
        T GetById(int id);

        T GetByIdFlat(int id);

        T GetEntidad(string where);

        IReadOnlyCollection<T> GetEntidades();

        IReadOnlyCollection<T> GetEntidades(string where);
    }
}
