/*
 * Another ValueAttribute variant with no logic of its own; both constructors pass a constant, or a
 * source, section and entry, straight to the base.
 */
using CAPATAZ.Attributes.Enums;

namespace CAPATAZ.Attributes
{
    internal sealed class NotEmptyAttribute : ValueAttribute
    {
        internal NotEmptyAttribute(object constante) : base(constante)
        {
        }
        internal NotEmptyAttribute(ValueSource source, string section, string entry, bool fromCodEntidad = false) : base(source, section, entry, fromCodEntidad)
        {
        }
    }
}
