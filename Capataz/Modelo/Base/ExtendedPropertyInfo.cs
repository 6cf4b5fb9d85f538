using System.Reflection;

namespace CAPATAZ.Modelo.Base
{
    // clase auxiliar para poder extender propiedades y la forma de leer y escribir de un objeto para un campo concreto de la base de datos
    public class ExtendedPropertyInfo
    {
        public string       FieldName   { get; set; }   // el campo en la base de datos
        public PropertyInfo Property    { get; set; }   // La propiedad del objeto;

        /// <summary>
        /// Both properties stay null until set; nothing here checks they refer to the same field.
        /// </summary>
        public ExtendedPropertyInfo()
        {
        }
    }
}
