/*
 * Sealed variant of ValueAttribute with no behavior of its own: each constructor forwards its
 * arguments unchanged to the matching base constructor.
 */
using CAPATAZ.Attributes.Enums;

namespace CAPATAZ.Attributes
{
    internal sealed class FlexValueAttribute: ValueAttribute
    {
        internal FlexValueAttribute(object constante) : base (constante)
        {
        }
        internal FlexValueAttribute(ValueSource source, string section, string entry, bool fromCodEntidad = false) : base(source, section, entry, fromCodEntidad)
        {
        }
    }
}
