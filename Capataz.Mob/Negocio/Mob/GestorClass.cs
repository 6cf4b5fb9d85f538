/*
 * Provides generic CRUD managers over CrudClass<T> that log each update, delete and save with the
 * entity's Id. Subclasses override the virtual members to add events or a different order. List
 * properties read the store again on every access.
 */
using log4net;
using System.Collections.Generic;
using System.Linq;

using CAPATAZ.Infraestructura;

using Capataz.Datos.Mob;
using Capataz.Modelo.Mob;

namespace Capataz.Negocio.Mob
{
  public abstract class GestorClass<T> : ClaseDisposable, IGestorClass<T> where T : class, IHasId, new()
  {
    #region Constructor

    protected GestorClass()
    {
      // GetType gives the concrete subclass, so each manager logs under its own type.
      Log = LogManager.GetLogger(GetType());
    }
    #endregion Constructor

    #region Logging

    protected ILog Log { get; }
    #endregion Logging

    public virtual void Actualizar(T data)
    {
      CrudClass<T>.Update(data);

      Log.Debug($"[{typeof(T).Name}] Id: {data.Id} - Actualizado!");
    }

    //***
    public virtual void Eliminar(T data)
    {
      CrudClass<T>.Delete(data);

      Log.Debug($"[{typeof(T).Name}] Id: {data.Id} - Eliminado!");
    }

    //***
    public virtual void Guardar(T data)
    {
      CrudClass<T>.InsertUpdate(data);

      Log.Debug($"[{typeof(T).Name}] Id: {data.Id} - Guardado!");
    }

    //***
    public List<T> Lista => CrudClass<T>.SelectAll();

    /// <summary>
    /// Sorted by Id ascending, and read again on every enumeration.
    /// </summary>
    public virtual IEnumerable<T> ListaOrdenada => from d in Lista
                                                   orderby d.Id
                                                   select d;

    /// <summary>
    /// Loads the whole list just to count it.
    /// </summary>
    public int Registros => Lista.Count();
  }
}
