/*
 * Exception whose message opens with T's type name and "Inexistente!" plus CRLF; with T = Empresa
 * and mensaje "Id 5", another newline and "Id 5" follow, while a blank or null mensaje adds
 * nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace CAPATAZ.Exceptions
{
    [Serializable]
    [ComVisible(false)]
    public class EntidadInexistenteException<T> : Exception where T : class
    {
        public EntidadInexistenteException(string mensaje) : base($"{typeof(T).Name} Inexistente!\r\n{(string.IsNullOrWhiteSpace(mensaje) ? "" : $"{Environment.NewLine}{mensaje}")}")
        {
        }

		public EntidadInexistenteException() : this(mensaje: null)
        {
        }
    }
}
