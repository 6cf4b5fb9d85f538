/*
 * Stores a user's key and user name as a SQLite row, together with push-notification registration
 * data, an expiry date and an account state. Every key assigned to Llave first goes through
 * CorrigeNroLlave and then ValidaNroLlave. As a result, Llave holds either a normalized valid key
 * or an empty string. Two instances are equal when both Llave and Usuario match.
 */
using CAPATAZ.Modelo.Mobile;
using SQLite;
using System;

namespace Capataz.Modelo.Mob
{
    public class LlaveUsuario : PocoClass, IHasId, IEquatable<LlaveUsuario>
    {
        #region "Validacion del string Llave"

        private string llave;
        private string usuario;

        /// <summary>
        /// Upper-cases and trims the key, turning null into an empty string. If the fifth character
        /// is not a dash, it keeps the first four characters, adds a dash, then appends the last
        /// five, so "123a45678" becomes "123A-45678"; longer inputs lose their middle characters.
        /// </summary>
        private static string CorrigeNroLlave(string nroLlave)
        {
            nroLlave = (nroLlave ?? "").ToUpper().TrimEnd().TrimStart();

            if (nroLlave.Length > 4 && nroLlave.Substring(4, 1) != "-")
                nroLlave = nroLlave.Substring(0, 4) + "-" + nroLlave.Substring(nroLlave.Length - 5);

            return nroLlave;
        }

        public static bool ValidaNroLlave(string nroLlave)
        {
            // --------------------------------------
            // correcion de variables
            nroLlave = CorrigeNroLlave(nroLlave);

            // --------------------------------------
            // Validacion de formatos
            // buscamos todos los formatos que existen para las llaves, en este modelo de negocio
            bool retVal = false;

            if (!retVal && nroLlave.Length == 9)
                retVal = char.IsDigit(nroLlave[0]) && char.IsDigit(nroLlave[1])
                      && char.IsDigit(nroLlave[2]) && char.IsLetter(nroLlave[3])
                      && char.IsDigit(nroLlave[4]) && char.IsDigit(nroLlave[5])
                      && char.IsDigit(nroLlave[6]) && char.IsDigit(nroLlave[7])
                      && char.IsDigit(nroLlave[8]);

            // Ten-character form: three digits, a letter, a punctuation mark such as the dash
            // CorrigeNroLlave inserts, then five digits; "123A-45678" passes.
            if (!retVal && nroLlave.Length == 10)
                retVal = char.IsDigit(nroLlave[0]) && char.IsDigit(nroLlave[1])
                      && char.IsDigit(nroLlave[2]) && char.IsLetter(nroLlave[3])
                      && char.IsPunctuation(nroLlave[4]) && char.IsDigit(nroLlave[5])
                      && char.IsDigit(nroLlave[6]) && char.IsDigit(nroLlave[7])
                      && char.IsDigit(nroLlave[8]) && char.IsDigit(nroLlave[9]);

            return retVal;
        }

        #endregion "Validacion del string Llave"

        /// <summary>
        /// True once a registration id is stored; an empty or whitespace id counts as not
        /// registered.
        /// </summary>
        public bool RegistradoEnAzure
        {
            get
            {
                return !string.IsNullOrWhiteSpace(AzureRegId);
            }
        }

        public string PnsToken { get; set; }

        public string AzureRegId { get; set; }

        public DateTime FechaExpiracion { get; set; }

        public EstadosCuentasMobile Estado { get; set; }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Llave and Usuario together form the UK_LlaveUsuario unique index, so the same key and
        /// user pair can be stored only once.
        /// </summary>
        [Unique(Name = "UK_LlaveUsuario", Order = 1, Unique = true)]
        public string Llave
        {
            get => llave;
            set
            {
                value = CorrigeNroLlave(value);

                // An invalid key is stored as an empty string instead of being rejected, so this
                // setter never throws.
                llave = LlaveUsuario.ValidaNroLlave(value) ? value : "";
            }
        }

        [Unique(Name = "UK_LlaveUsuario", Order = 2, Unique = true)]
        public string Usuario
        {
            get => usuario;
            // Upper-casing and trimming make comparisons and the unique index ignore case and
            // surrounding spaces; null stays null.
            set => usuario = value?.ToUpper().Trim();
        }

        #region "Metodos heredados de IEquatable"

        /// <summary>
        /// Only Llave and Usuario are compared; tokens, expiry and state are ignored.
        /// </summary>
        public bool Equals(LlaveUsuario other)
        {
            if (Llave == other?.Llave)
            {
                return Usuario == other?.Usuario;
            }

            return false;
        }
        #endregion "Metodos heredados de IEquatable"
    }
}
