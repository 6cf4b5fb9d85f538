/*
 * Abstract base that carries either a constant value or a reference to where a value lives, given
 * by source, section, entry and a flag.
 */
using System;
using CAPATAZ.Attributes.Enums;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal abstract class ValueAttribute : Attribute
    {
        /// <summary>
        /// The constant is stored through an "as IConvertible" cast, so a null or non-IConvertible
        /// constant leaves Value null; the source properties keep their defaults here.
        /// </summary>
        internal ValueAttribute(object constante) => Value = constante as IConvertible;
        internal ValueAttribute(ValueSource source, string section, string entry, bool fromCodEntidad = false)
        {
            this.Source = source;
            this.Section = section;
            this.Entry = entry;
            FromCodEntidad = fromCodEntidad;
        }

        public string Entry { get; }
        public bool FromCodEntidad { get; }
        public string Section { get; }
        public ValueSource Source { get; }
        public IConvertible Value { get; }
    }
}
