using System;

namespace CAPATAZ.Attributes {
    /// <summary>
    /// Anotación de la propiedad, que indica al Orm que la propiedad será el AutoNumérico del Sql (Identity).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class AutoNuméricoAttribute : Attribute {

        /// <summary>
        /// Marker attribute with no data; AllowMultiple false allows one per property.
        /// </summary>
        public AutoNuméricoAttribute() { }

    } //class AutoNuméricoAttribute...

} //nameSpace CAPATAZ.Attributes...
