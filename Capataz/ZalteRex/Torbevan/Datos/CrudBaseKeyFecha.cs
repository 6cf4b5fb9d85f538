/*
 * Picks, for date-versioned tables, the latest entry dated on or before a given date; the
 * constructor fixes that date in Fecha and Get returns its entry. List must ascend by date, and an
 * input earlier than every entry throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZalteRex.Torbevan.Modelo.Bases;

namespace ZalteRex.Torbevan.Datos
{
    public abstract class CrudBaseKeyFecha<T> : ICrudKeyFecha<T> where T : BaseKeyFecha
    {
        public abstract IReadOnlyCollection<T> List { get; }

        protected CrudBaseKeyFecha(DateTime fecha)
        {
            Fecha = List.Select(x => x.Fecha).Last(f => f <= fecha);
        }

        public T Get() => List.Last(x => x.Fecha <= Fecha);
        public DateTime GetFecha(DateTime fecha) => List.Select(x => x.Fecha).Last(f => f <= fecha);
        public DateTime Fecha { get; }
    }
}
