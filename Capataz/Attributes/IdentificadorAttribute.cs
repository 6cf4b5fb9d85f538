/*
 * Marks a property with an integer position, Orden, which is 0 unless another value is passed to
 * the constructor.
 */
using System;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class IdentificadorAttribute : Attribute
    {
        public IdentificadorAttribute() : this(0) { }
        public IdentificadorAttribute(int posicionId) => Orden = posicionId;
        public int Orden { get; private set; }
    }
}
