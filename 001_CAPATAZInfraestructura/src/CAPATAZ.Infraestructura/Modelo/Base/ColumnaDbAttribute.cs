using System;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ColumnaDb : Attribute
    {
        public string Nombre { get; }

        public string ObtenerAlias()
        {
            if ((this.Nombre == null) || (this.Nombre.Length == 0))
                return null;

            return Nombre;
        }

        public ColumnaDb(string nameColumnInDb) => Nombre = nameColumnInDb;
    }
}
