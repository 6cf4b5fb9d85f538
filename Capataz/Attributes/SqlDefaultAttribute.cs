#region NameSpaces...
using System;
using JetBrains.Annotations;
#endregion

namespace CAPATAZ.Attributes {
    /// <summary>
    /// Marca la propiedad anotada, con el valor especificado como default, el cual se usará
    /// para la construcción del Metadata para el SqlBulkCopy.
    /// <b>Constructores:</b> "Firma"
    /// - (object defaultValue) 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SqlDefaultAttribute : Attribute {
        /// <summary>
        /// Stores the value's ToString text; a null argument throws here, so DefaultValue becomes
        /// null only through the setter.
        /// </summary>
        public SqlDefaultAttribute(object defaultValue) {
            this.DefaultValue = (defaultValue.ToString());
        }

        [CanBeNull]
        public string DefaultValue { get; set; }
    }

}
