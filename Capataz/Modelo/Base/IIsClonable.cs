/*
 * Cloning contract: an untyped Clone plus a generic Clone<T> limited to IIsClonable types.
 */
namespace CAPATAZ.Modelo.Base
{
    public interface IIsClonable
    {
        IIsClonable Clone();
        T Clone<T>() where T : IIsClonable;
    }
}
