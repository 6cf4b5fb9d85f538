/*
 * Gives code-keyed catalogs one lookup: subclasses supply List, and Get returns the first item
 * whose Codigo equals the code exactly, or null when none does.
 */
using System.Collections.Generic;
using System.Linq;

using ZalteRex.Torbevan.Modelo.Bases;

namespace ZalteRex.Torbevan.Datos
{
    public abstract class CrudBaseKeyCodigo<T> : ICrudKeyCodigo<T> where T : BaseKeyCodigo
    {
        public abstract IReadOnlyCollection<T> List { get; }

        public T Get(string codigo)
        {
            return List.FirstOrDefault(x => x.Codigo == codigo);
        }
    }
}
