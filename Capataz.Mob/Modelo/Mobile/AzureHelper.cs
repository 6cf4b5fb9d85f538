using System;
using System.Collections.Generic;
using System.Linq;

namespace CAPATAZ.Modelo.Mobile
{
    /// <summary>
    /// Los tags de una registración en Azure: cada uno es un prefijo y un valor.
    /// </summary>
    public static class AzureHelper
    {
        /// <summary>
        /// Each tag is written as prefix plus value and read back by StartsWith, so no prefix may
        /// begin another prefix or a lookup could match the wrong tag.
        /// </summary>
        public static IReadOnlyDictionary<RegistrationTags, string> PrefixRegistrationTag { get; } =
            new Dictionary<RegistrationTags, string>
            {
                [RegistrationTags.NroLlave] = "llave:",
                [RegistrationTags.NomUsuario] = "usuario:",
                [RegistrationTags.MarcaModelo] = "equipo:",
                [RegistrationTags.Estado] = "estado:",
                [RegistrationTags.Guid] = "guid:"
            };

        public static string GetLlaveFromTags(this IEnumerable<string> tags) => GetValorFromTags(tags, RegistrationTags.NroLlave);

        public static string GetUsuarioFromTags(this IEnumerable<string> tags) => GetValorFromTags(tags, RegistrationTags.NomUsuario);

        /// <summary>
        /// El estado cuya descripción lleva el tag Estado; Desconocida si no lo hay.
        /// </summary>
        public static EstadosCuentasMobile GetEstadoFromTags(this IEnumerable<string> tags)
        {
            var valor = GetValorFromTags(tags, RegistrationTags.Estado);
            // The whole tag value must equal a member's description exactly.
            return Enum.GetValues(typeof(EstadosCuentasMobile)).Cast<EstadosCuentasMobile>()
                .FirstOrDefault(e => e.GetDescription() == valor);
        }

        /// <summary>
        /// El valor del tag, sin su prefijo; "" si la registración no lo tiene.
        /// </summary>
        private static string GetValorFromTags(IEnumerable<string> tags, RegistrationTags tag)
        {
            var prefijo = PrefixRegistrationTag[tag];
            // If several tags share the prefix, the first in enumeration order wins.
            return tags.FirstOrDefault(t => t.StartsWith(prefijo))?.Substring(prefijo.Length) ?? "";
        }
    }
}
