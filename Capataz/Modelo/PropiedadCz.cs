/*
 * Wraps a PropertyInfo of a capturable type T and forwards the abstract PropertyInfo members to
 * the wrapped instance. It adds state used while a value is captured: the target object, a
 * captured value, a validation delegate, flags and an exception. A property may be declared on T
 * itself or on a nested object that T exposes through a property named after the nested type.
 * GetSubObjeto resolves that nested object so Valor can read from it.
 */
using System;
using System.Diagnostics.Contracts;
using System.Reflection;
using CAPATAZ.Modelo.DAQ;

namespace CAPATAZ.Modelo
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PropiedadCz<T> : PropertyInfo, IEquatable<PropiedadCz<T>>, IEquatable<PropertyInfo>
       where T : ICapturable
    {
        /// <summary>
        /// The wrapped property. It is never null, because the first constructor throws on null and
        /// every other constructor chains to it.
        /// </summary>
        private readonly PropertyInfo pi;

        public PropiedadCz(PropertyInfo propertyInfo) : base()
        {
            pi = propertyInfo ?? throw new ArgumentNullException(nameof(propertyInfo));
        }
        
        public PropiedadCz(PropertyInfo propertyInfo, T obj):this(propertyInfo)
        {
            ObjCapturable = obj;
        }

        public PropiedadCz(string name, T obj) : this(typeof(T), name, obj) { }

        /// <summary>
        /// If type has no public property called name, GetProperty returns null and the chained
        /// constructor throws ArgumentNullException.
        /// </summary>
        public PropiedadCz(Type type, string name, T obj) : this(type.GetProperty(name), obj) {
        }

        /// <summary>
        /// Returns null when there is no target object, and the target itself when the property is
        /// declared on T. Otherwise it reads the property of T named like the declaring type, e.g.
        /// for a property declared on class X, T must have a property named X; a missing or null
        /// value throws NullReferenceException.
        /// </summary>
        private object GetSubObjeto()
        {
            if (ObjCapturable == null) return null;
            if (DeSubObjeto)
            {
                object obj = typeof(T).GetProperty(pi.DeclaringType.Name)?.GetValue(ObjCapturable, null);
                if (obj != null)
                    return obj;
                throw new NullReferenceException("La Propiedad de tipo " + pi.PropertyType.FullName + "\r\nen [" + typeof(T).Name + "] debe llamarse como su tipo,\r\nes decir: [" + pi.PropertyType.Name + "].");
            }
            return ObjCapturable;
        }
        private object GetValor() {
            if (ObjCapturable == null) return null;
           // base.GetValue(obj, index) routes to the overridden five-argument GetValue, so the
           // read still goes through the wrapped pi, applied to the resolved sub-object.
           return  base.GetValue(GetSubObjeto(), null);
        }

        #region IEquatable
        /// <inheritdoc />
        public bool Equals(PropiedadCz<T> other) => FullName == other.FullName;

        /// <inheritdoc />
        public bool Equals(PropertyInfo other) => pi.Name == other?.Name && pi.DeclaringType.SinDynamicProxy() == other?.DeclaringType?.SinDynamicProxy() && pi.ReflectedType.SinDynamicProxy() == other?.ReflectedType?.SinDynamicProxy();

        #endregion IEquatable

        #region Overrides

        /// <inheritdoc />
        public override MethodInfo[] GetAccessors(bool nonPublic) => pi.GetAccessors(nonPublic);

        /// <inheritdoc />
        public override object[] GetCustomAttributes(bool inherit) => pi.GetCustomAttributes(inherit);

        /// <inheritdoc />
        public override object[] GetCustomAttributes(Type attributeType, bool inherit) => pi.GetCustomAttributes(attributeType, inherit);

        /// <inheritdoc />
        public override MethodInfo GetGetMethod(bool nonPublic) => pi.GetGetMethod(nonPublic);

        /// <inheritdoc />
        public override ParameterInfo[] GetIndexParameters() => pi.GetIndexParameters();

        /// <inheritdoc />
        public override MethodInfo GetSetMethod(bool nonPublic) => pi.GetSetMethod(nonPublic);

        /// <inheritdoc />
        public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture) => pi.GetValue(obj, invokeAttr, binder, index, culture);

        /// <inheritdoc />
        public override bool IsDefined(Type attributeType, bool inherit) => pi.IsDefined(attributeType, inherit);

        /// <inheritdoc />
        public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture) => pi.SetValue(obj, value, invokeAttr, binder, index, culture);

        #endregion Overrides

        #region Propiedades
        public bool Adaptada { get; set; }

        /// <inheritdoc />
        public override PropertyAttributes Attributes => pi.Attributes;

        /// <inheritdoc />
        public override bool CanRead => pi.CanRead;

        /// <inheritdoc />
        public override bool CanWrite => pi.CanWrite;

        /// <inheritdoc />
        public override Type DeclaringType => pi.DeclaringType;

        /// <summary>
        /// Exact type comparison, so a property declared on a base class of T also counts as coming
        /// from a sub-object.
        /// </summary>
        public bool DeSubObjeto => DeclaringType != typeof(T);

        /// <summary>
        /// SubObjeto is evaluated first, so this raises the same NullReferenceException as
        /// GetSubObjeto when the nested object is missing.
        /// </summary>
        public bool EstaVacia => pi.EstaVacia(SubObjeto);

        public Exception Exception { get; set; }

        /// <summary>
        /// Declaring type name plus property name, e.g. "X.Numero"; this is the only value
        /// Equals(PropiedadCz&lt;T&gt;) compares.
        /// </summary>
        public string FullName => DeclaringType.Name + "." + Name;
        
        /// <summary>
        /// Gives an empty string rather than null when no exception is stored.
        /// </summary>
        public string Mensaje => Exception?.Message ?? "";

        /// <inheritdoc />
        public override string Name => pi.Name;

        /// <summary>
        /// Set only by constructors; the one without obj leaves it at default, which for a
        /// reference type T makes SubObjeto and Valor return null.
        /// </summary>
        public T ObjCapturable { get; }

        /// <inheritdoc />
        public override Type PropertyType => pi.PropertyType;

        /// <inheritdoc />
        public override Type ReflectedType => pi.ReflectedType;
        public bool Seteada { get; set; }
        public object SubObjeto => GetSubObjeto();
        public Func<T, bool> Validacion { get; set; }

        public object Valor => GetValor();
        /// <summary>
        /// Holds a value supplied from outside, separate from Valor, which is read live from the
        /// target on each access.
        /// </summary>
        public object ValorCapturado { get; set; }

        #endregion Propiedades

    }
}
