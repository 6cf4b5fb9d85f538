/*
 * Attribute that names the database column a property maps to; ObtenerAlias hands that name back,
 * or null when it was given as null or empty.
 */
using System;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ColumnaDbAttribute : Attribute
    {
        public ColumnaDbAttribute(string nombreColumna) => Nombre = nombreColumna;
        public string Nombre { get; private set; }

        public string ObtenerAlias()
        {
            if ((this.Nombre == null) || (this.Nombre.Length == 0))
                return null;

            return Nombre;
        }
    }
}
