// STAND-IN de Android.Runtime (Mono.Android): el atributo con que Resource.designer.cs nombra la clase Resource de la
// app; con él Resources halla los ids de los recursos.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }
}
