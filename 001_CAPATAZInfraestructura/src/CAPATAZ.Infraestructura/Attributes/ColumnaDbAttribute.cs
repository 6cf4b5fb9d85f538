using System;

namespace CAPATAZ.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ColumnaDbAttribute : Attribute
    {
        public ColumnaDbAttribute(string nombreColumna) => Nombre = nombreColumna;
        public string Nombre { get; private set; }
    }
}
