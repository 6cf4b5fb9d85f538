/*
 * Tags a property with an ordering position, Orden, defaulting to 0; the model classes number
 * theirs 0, 1, 2.
 */
using System;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class RotuloIdAttribute : Attribute
    {
        public RotuloIdAttribute() : this(0) { }
        public RotuloIdAttribute(int posicion) => Orden = posicion;
        public int Orden { get; private set; }
    }
}
