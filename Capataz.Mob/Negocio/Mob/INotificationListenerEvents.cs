/*
 * Interface with no members; implementers gain no obligations from it.
 */
namespace Capataz.Negocio.Mob
{
  public interface INotificationListenerEvents
  {
  }
}
