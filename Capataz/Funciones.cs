using System;
using System.Collections.Generic;

namespace CAPATAZ
{
    /// <summary>
    /// Funciones de uso general.
    /// </summary>
    public static class Funciones
    {
        /// <summary>
        /// Verdad si el valor está entre desde y hasta, ambos incluidos.
        /// </summary>
        public static bool Between(this int valor, int desde, int hasta) => valor >= desde && valor <= hasta;

        /// <summary>
        /// Las palabras del texto separadas por el separador.
        /// </summary>
        public static IEnumerable<string> Words(this string texto, string separador) =>
            (texto ?? "").Split(new[] { separador }, StringSplitOptions.None);
    }
}
