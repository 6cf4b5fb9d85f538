/*
 * Builds an exception whose message describes a property that was given a bad value: the type and
 * text of the instance, the property's declared type, name and current value, and the value being
 * assigned with its type. Every constructor ends in the four-argument one, which passes the text
 * from GenMensaje to Exception.
 */
#region NameSpaces...
using System;
using System.Reflection;
using CAPATAZ;
using JetBrains.Annotations;
#endregion

namespace CAPATAZ.Exceptions {

    [Serializable]
    public class PropiedadInvalidaException : Exception {

        public PropiedadInvalidaException(object instancia, string propertyName)
            : this(instancia, propertyName, propertyValue:null, mensaje: null) { }

        public PropiedadInvalidaException(object instancia, string propertyName, string mensaje)
            : this(instancia, propertyName, propertyValue: null, mensaje: mensaje) { }

        /// <summary>
        /// The value passed on is the property's current value, read by reflection, so in this
        /// overload both message lines show the same value. A null property gives a null name and
        /// value.
        /// </summary>
        public PropiedadInvalidaException(object instancia, PropertyInfo property, string mensaje)
            : this(instancia, property?.Name, property?.GetValue(instancia), mensaje) { }

        public PropiedadInvalidaException(object instancia, string propertyName, object propertyValue, string mensaje)
            : base(GenMensaje(instancia, propertyName, propertyValue, mensaje)) { }

        static string GenMensaje(object instancia, string propertyName, object propertyValue, string mensaje) {
            // instancia must not be null, because GetType is called on it directly.
            var type = instancia.GetType();
            var property = propertyName != null ? type.GetProperty(propertyName) : null;
            // Null values are printed as placeholders. A null propertyValue shows as "<tipoNulo>
            // <valorNulo>".
            var valorSeteado = propertyValue ?? "<valorNulo>";
            var nombreTipoSeteado = propertyValue?.GetType().Name ?? "<tipoNulo>";
            var errorMensaje =
                $"\r\nValor Inválido para la Propiedad!" +
                $"\r\n{type.SinDynamicProxy().Name}: {instancia}" +
                $"\r\n   Propiedad: {property?.PropertyType?.Name} {propertyName} = {property?.GetValue(instancia) ?? "<nulo>"}" +
                $"\r\nSeteando con: {nombreTipoSeteado} {valorSeteado}";

            // When a mensaje is given, it is added as the last line.
            if (mensaje != null)
                errorMensaje += $"\r\n{mensaje}";

            return errorMensaje;
        }
    }
} //nameSpace CAPATAZ.Exceptions...
