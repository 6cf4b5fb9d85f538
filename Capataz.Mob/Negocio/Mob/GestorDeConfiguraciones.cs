/*
 * Manages Configuracion records and reads the maximum number of visible messages from the newest
 * record, the one with the highest Id.
 */
using System.Collections.Generic;
using System.Linq;

using Capataz.Modelo.Mob;

namespace Capataz.Negocio.Mob
{
  public class GestorDeConfiguraciones : GestorClass<Configuracion>
  {
    /// <summary>
    /// Uses the highest Id's CantidadNotificaciones, or 10 when there is none; ListaOrdenada is
    /// read, and logged, twice.
    /// </summary>
    public int GetMaxCantMensajesVisibles()
    => this.ListaOrdenada.Any() ? this.ListaOrdenada.First().CantidadNotificaciones : 10;

    public override void Guardar(Configuracion data)
    {
      base.Guardar(data);

      Log.Debug($"Cantidad de Notificaciones: {data.CantidadNotificaciones}.");
    }

    /// <summary>
    /// Reversed to descending order, so First() returns the newest configuration.
    /// </summary>
    public override IEnumerable<Configuracion> ListaOrdenada {
      get {
        var list = from d in Lista
                   orderby d.Id descending
                   select d;

        Log.Debug($"{list.Count()} Configuraciones obtenidas.");

        return list ;
      }
    }

  }
}
