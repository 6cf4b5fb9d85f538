/*
 * Memberless generic interface whose T must be a class with IHasId and new().
 */
using Capataz.Modelo.Mob;

namespace Capataz.Negocio.Mob
{
  public interface IGestorClass<T> where T : class, IHasId, new()
  {
  }
}
