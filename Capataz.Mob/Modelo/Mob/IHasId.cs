/*
 * Contract for any type with a settable integer Id, such as the row classes.
 */
namespace Capataz.Modelo.Mob
{
    public interface IHasId
    {
        int Id { get; set; }
    }
}
