using System;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class RotuloIdAttribute : Attribute
    {
        public RotuloIdAttribute() : this(0) { }
        public RotuloIdAttribute(int ordenKey) => Orden = ordenKey;
        public int Orden { get; private set; }
    }
}
