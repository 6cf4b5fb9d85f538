using System;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class IdentificadorAttribute : Attribute
    {
        public IdentificadorAttribute() : this(0) { }
        public IdentificadorAttribute(int ordenKey) => Orden = ordenKey;
        public int Orden { get; private set; }
    }
}
