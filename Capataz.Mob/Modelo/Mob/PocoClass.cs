/*
 * Base for the model classes that adds a reflective ToString listing every public property,
 * giving, for example, "Configuracion { Id=1, CantidadNotificaciones=3 }".
 */
using System;
using System.Linq;

namespace Capataz.Modelo.Mob
{
    public abstract class PocoClass
    {

        #region "Metodos de consulta"

        public override string ToString()
        {
            // generamos el {...} con todos los valores y su dato
            var retVal = $"{GetType().Name} {{";
            GetType().GetProperties().ToList().ForEach(p
                => retVal = $"{retVal} {p.Name}={p.GetValue(this)},");
            // Strips the comma left after the last property before the closing brace.
            retVal = retVal.TrimEnd(',');
            retVal += " }";

            return retVal;
        }

        #endregion "Metodos de consulta"

    }
}
