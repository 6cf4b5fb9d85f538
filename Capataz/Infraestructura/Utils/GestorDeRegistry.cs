/*
 * Reads and writes string and DWORD values under a fixed registry root key. A section is a subkey
 * path below that root, and an entry is a value name. The public members go through GrabaReg,
 * LeeReg and DelSubKey, which create missing subkeys on write. When a default is given and a read
 * finds nothing, they write that default. Subclasses only choose the root key.
 */
using CAPATAZ.Modelo;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace CAPATAZ.Infraestructura.Utils
{
    public abstract class GestorDeRegistry : ClaseDisposable, IReaderWriterString, IHasSubSections
    {
        public GestorDeRegistry(RegistryKey registryKey)
        {
            RegistryKey = registryKey;
        }

        private int DelSubKey(RegistryKey key, string clave_path)
        {
            if (SubKeyExists(key, clave_path))
            {
                // The count covers only the subkey's own values and its direct child subkeys, not
                // deeper levels: 3 values and 2 child keys give 5. An absent subkey returns 0.
                var numClaves = key.OpenSubKey(clave_path).GetValueNames().Length + key.OpenSubKey(clave_path).GetSubKeyNames().Length;
                key.DeleteSubKeyTree(clave_path);
                return numClaves;
            }
            return 0;
        }

        private bool GrabaReg(RegistryKey key, string clave_path, string entrada, object valuereg,
            RegistryValueKind tipoValor = RegistryValueKind.String)
        {
            // Creates the path if it is missing, then reopens it writable; from here on, key
            // refers to that subkey for the write and the read-back.
            key.CreateSubKey(clave_path);

            key = key.OpenSubKey(clave_path, true);
            var resultado = false;
            key.SetValue(entrada, valuereg, tipoValor);
            // Success means the value read back has a non-empty string form.
            if (!string.IsNullOrEmpty(key.GetValue(entrada).ToString()))
                resultado = true;
            return resultado;
        }

        private string LeeReg(RegistryKey key, string clave_path, string entrada, object def_value,
            RegistryValueKind tipoValor = RegistryValueKind.String)
        {
            var regkey = key.OpenSubKey(clave_path);
            // With a default, a missing subkey is created by writing the default; without one, the
            // read ends with an empty string.
            if (regkey == null)
                if (def_value != null)
                    GrabaReg(key, clave_path, entrada, def_value, tipoValor);
                else
                    return "";
            regkey = key.OpenSubKey(clave_path);
            if (regkey != null)
            {
                var value = regkey.GetValue(entrada);
                if (value != null)
                    return value.ToString();
                // A missing value is written with the default and the default's string form is
                // returned; otherwise the result is an empty string.
                if ((def_value != null) && GrabaReg(key, clave_path, entrada, def_value, tipoValor))
                    return Convert.ToString(def_value);
                return "";
            }
            return "";
        }

        private bool SubKeyExists(RegistryKey key, string clave_path) => key.OpenSubKey(clave_path) != null;

        public void DeleteEntry(string section, string entry)
        {
            // The value is deleted only when the section and the entry both exist; the section is
            // then reopened writable for the delete.
            if (HasEntry(section, entry))
            {
                var regKeySection = RegistryKey.OpenSubKey(section, true);
                regKeySection.DeleteValue(entry);
            }
        }

        public int DeleteSection(string section) => DelSubKey(RegistryKey, section);

        public bool GrabaRegDword(string clave_path, string entrada, object valuereg) =>
            GrabaReg(RegistryKey, clave_path, entrada, valuereg, RegistryValueKind.DWord);

        public bool HasEntry(string section, string entry)
        {
            if (HasSection(section))
            {
                var regKeySection = RegistryKey.OpenSubKey(section);
                var entradas = regKeySection.GetValueNames();
                return entradas.Contains(entry);
            }
            return false;
        }

        public bool HasSection(string section) => SubKeyExists(RegistryKey, section);

        public string LeeRegDword(string clave_path, string entrada, object def_value) =>
            LeeReg(RegistryKey, clave_path, entrada, def_value, RegistryValueKind.DWord);

        /// <summary>
        /// A null default means these reads never write to the registry and return an empty string
        /// when nothing is found.
        /// </summary>
        public string Read(string section, string entry) => LeeReg(RegistryKey, section, entry, null);

        public string Read(string section, string entry, TiposDeEntidad tipoDeEntidad)
        {
            var sectionTipoEntidad = tipoDeEntidad.GetDescription();
            // The entity type's description becomes a nested subkey: section A with description B
            // reads from A\B.
            return LeeReg(RegistryKey, section + "\\" + sectionTipoEntidad, entry, null);
        }

        public void Write(string section, string entry, string value) => GrabaReg(RegistryKey, section, entry, value);

        public void Write(string section, string entry, TiposDeEntidad tipoDeEntidad, string value)
        {
            var sectionTipoEntidad = tipoDeEntidad.GetDescription();
            GrabaReg(RegistryKey, section + "\\" + sectionTipoEntidad, entry, value);
        }

        public RegistryKey RegistryKey { get; }

        /// <summary>
        /// Lists only the direct child subkey names of the section.
        /// </summary>
        public string[] GetSubSections(string section) => RegistryKey.OpenSubKey(section).GetSubKeyNames();
    }
}
