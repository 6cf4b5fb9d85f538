using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace CAPATAZ.Infraestructura.Utils
{
    /// <summary>
    /// Reads and writes an INI file through the Win32 profile API; every call goes straight to
    /// Filename, and overloads without a section use Section.
    /// </summary>
    public class GestorDeINIs : ClaseDisposable, IReaderWriterString
    {
        #region Constantes y constantes de API

        /// <summary>
        /// Size of every read buffer; longer values, entry lists and section lists come back cut to
        /// fit.
        /// </summary>
        private const int MAX_ENTRY = 32768;

        /// <summary>
        /// Strings are marshalled as ANSI, so names and values go through the system code page.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileInt(string lpApplicationName, string lpKeyName, int nDefault, string lpFileName);

        /// <summary>
        /// Get all key/value pairs for a section
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        /// <summary>
        /// The explicit "A" entry points match the ANSI marshalling declared with them.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileSectionNamesA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer, int nSize, string lpFileName);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileSectionA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName);

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);
        #endregion

        #region Constructores

        /// <summary>
        /// The path is stored as given; the profile API, not the current directory, decides where a
        /// bare file name is looked for.
        /// </summary>
        public GestorDeINIs(string file)
        {
            Filename = file;
        }

        #endregion

        #region Métodos públicos
        void IReaderWriterString.Write(string section, string entry, string value)
        {
            // The bool result is dropped.
            Write(section, entry, value);
        }

        void IReaderWriterString.Write(string section, string entry, CAPATAZ.Modelo.TiposDeEntidad tipoDeEntidad, string value)
        {
            var description = tipoDeEntidad.GetDescription();
            // Example: section "Grid" with description "Cliente" is written to section
            // "Grid_Cliente".
            Write($"{section}_{description}", entry, value);
        }

        /// <summary>
        /// Deletes the specified entry from the specified section
        /// </summary>
        /// <param name="section">the section to look in</param>
        /// <param name="entry">the entry you wish to delete</param>
        public void DeleteEntry(string section, string entry)
        {
            // The bool result is dropped.
            DeleteKey(section, entry);
        }

        /// <summary>
        /// Deletes the specified key from the default section.
        /// </summary>
        /// <param name="key">the key to delete</param>
        /// <returns>True if the key was deleted, else false</returns>
        public bool DeleteKey(string key)
        {
            // Passing a null value asks the API to delete the key; a nonzero return means only
            // that the API call succeeded.
            return WritePrivateProfileString(Section, key, null, Filename) != 0L;
        }

        /// <summary>
        /// Deletes the specified key from the specified section
        /// </summary>
        /// <param name="section">the section to look in</param>
        /// <param name="key">the key to delete</param>
        /// <returns>True if the key was deleted, else false</returns>
        public bool DeleteKey(string section, string key)
        {
            return WritePrivateProfileString(section, key, null, Filename) != 0L;
        }

        /// <summary>
        /// Deletes the specified section
        /// </summary>
        /// <param name="section">the section to clear</param>
        /// <returns>The number of keys deleted</returns>
        public int DeleteSection(string section)
        {
            // The entry count is taken before deleting, so the result is the number of entries
            // read, not a count confirmed as deleted.
            var entradas = GetEntries(section).Count;
            // A null string passed as the section contents deletes the whole section.
            if (WritePrivateProfileSection(section, null, Filename) > 0)
                return entradas;
            else
                return 0;
        }

        /// <summary>
        /// Gets all entries in the specified section
        /// </summary>
        /// <param name="section">The section from which to get the entries</param>
        /// <returns>List of all entries</returns>
        public IList<string> GetEntries(string section)
        {
            try
            {
                // The buffer is one byte longer than the size passed, so the text always ends in
                // at least one null byte.
                byte[] strBuffer = new byte[MAX_ENTRY + 1];
                // Fills the buffer with "key=value" entries, each ended by a null, and the list
                // ended by an extra null.
                GetPrivateProfileSection(section, strBuffer, MAX_ENTRY, Filename);
                // Example: "a=1\0b=2\0\0…" gives ["a=1", "b=2"]; a missing or empty section gives
                // an empty list.
                var strArray = Encoding.Default.GetString(strBuffer).Trim(new char[1]).Split(new char[1], StringSplitOptions.RemoveEmptyEntries);
                return strArray.ToList();
            }
            catch (Exception)
            {
                // Any failure reads as an empty section, which HasEntry and DeleteSection also
                // rely on.
                return new List<string>();
            }
        }

        /// <summary>
        /// Gets the keys from specified section
        /// </summary>
        /// <param name="section">The Section to list keys for</param>
        /// <returns>A list of key names</returns>
        public IList<string> GetKeys(string section)
        {
            // Keys are taken from the raw entries, so they carry the same truncation as
            // GetEntries.
            return GetEntries(section).Select(e => e.FirstWord("=")).ToList();
        }

        /// <summary>
        /// Gets a list of all section names in the configured file
        /// </summary>
        /// <returns>List of all section names in the configured file</returns>
        public IList<string> GetSectionNames()
        {
            try
            {
                byte[] data = new byte[MAX_ENTRY + 1];
                // Section names come back null-separated with the same layout as GetEntries, and
                // are split the same way.
                GetPrivateProfileSectionNames(data, MAX_ENTRY, Filename);
                var strArray = Encoding.Default.GetString(data).Trim(new char[1]).Split(new char[1], StringSplitOptions.RemoveEmptyEntries);
                return strArray.ToList();
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the section contains the specified key
        /// </summary>
        /// <param name="section">The section to look in</param>
        /// <param name="entry">The key to look for</param>
        /// <returns>Returns true if the keyName was found in the section</returns>
        public bool HasEntry(string section, string entry)
        {
            IList<string> keys = GetKeys(section);

            // List.Contains is an exact, case-sensitive match on the names as they appear in the
            // file.
            return keys.Contains(entry);
        }

        /// <summary>
        /// Gets a value indicating whether the configured file has the specified section
        /// </summary>
        /// <param name="section">The section to look for</param>
        /// <returns>Returns true if the section was found.</returns>
        public bool HasSection(string section)
        {
            IList<string> sections = GetSectionNames();

            // Exact, case-sensitive match on the section names as they appear in the file.
            return sections.Contains(section);
        }

        public string Read(string section, string entry)
        {
            return ReadString(section, entry);
        }

        public string Read(string section, string entry, CAPATAZ.Modelo.TiposDeEntidad tipoDeEntidad)
        {
            var description = tipoDeEntidad.GetDescription();
            // Uses the same "section_description" naming as the entity-typed Write.
            return ReadString(section + "_" + description, entry);
        }

        /// <summary>
        /// Reads a bool from the default section.
        /// </summary>
        /// <param name="key">The key to read from</param>
        /// <returns>The bool value of the key</returns>
        public bool ReadBoolean(string key)
        {
            return ReadBoolean(Section, key);
        }

        /// <summary>
        /// Reads the specifie section.key value from the configured file.
        /// It will default to a value of "false" if it doesn't exist or is invalid.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key whose value shall be obtained</param>
        /// <returns>The value of the key or the defaultValue if it does not exist</returns>
        public bool ReadBoolean(string section, string key)
        {
            return ReadBoolean(section, key, false);
        }

        /// <summary>
        /// Reads a bool from the default section
        /// </summary>
        /// <param name="key">The key to read from</param>
        /// <param name="defVal">A default value if the key doesn't exist or is invalid.</param>
        /// <returns>The bool value of the key</returns>
        public bool ReadBoolean(string key, bool defVal)
        {
            return ReadBoolean(Section, key, defVal);
        }

        /// <summary>
        /// Reads the specifie section.key value from the configured file.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key whose value shall be obtained</param>
        /// <param name="defVal">The value to return if the key is not found or is invalid</param>
        /// <returns>The value of the key or the defaultValue if it does not exist</returns>
        public bool ReadBoolean(string section, string key, bool defVal)
        {
            // The default is passed as "True" or "False", so a missing key gets it written into
            // the file. Text that bool.TryParse rejects, such as "1", also returns defVal.
            return bool.TryParse(ReadString(section, key, defVal.ToString()), out bool valor) ? valor : defVal;
        }

        /// <summary>
        /// Reads a byte[] from the default section
        /// </summary>
        /// <param name="key">The key to read from</param>
        /// <returns>The byte[] value of the key</returns>
        public byte[] ReadByteArray(string key)
        {
            return ReadByteArray(Section, key);
        }

        /// <summary>
        /// Reads the specifie section.key value from the configured file.
        /// It will default to a value of null if it doesn't exist or is invalid.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key whose value shall be obtained</param>
        /// <returns>The value of the key or the defaultValue if it does not exist</returns>
        public byte[] ReadByteArray(string section, string key)
        {
            try
            {
                // A missing key reads as an empty string, which decodes to an empty array; null
                // comes only from text that is not valid Base64.
                return Convert.FromBase64String(ReadString(section, key));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads an int from the default section
        /// </summary>
        /// <param name="key">The key to read from</param>
        /// <returns>The int value of the key</returns>
        public int ReadInteger(string key)
        {
            // The 0 binds to the (key, int defVal) overload, so this reads the default section.
            return ReadInteger(key, 0);
        }

        /// <summary>
        /// Reads the specifie section.key value from the configured file.
        /// It will default to a value of "0" if it doesn't exist or is invalid.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key whose value shall be obtained</param>
        /// <returns>The value of the key or the defaultValue if it does not exist</returns>
        public int ReadInteger(string section, string key)
        {
            return ReadInteger(section, key, 0);
        }

        /// <summary>
        /// Reads an int from the default section
        /// </summary>
        /// <param name="key">The key to read from</param>
        /// <param name="defVal">A default value if the key doesn't exist or is invalid.</param>
        /// <returns>The int value of the key</returns>
        public int ReadInteger(string key, int defVal)
        {
            return ReadInteger(Section, key, defVal);
        }

        /// <summary>
        /// Reads the specifie section.key value from the configured file.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key whose value shall be obtained</param>
        /// <param name="defVal">The value to return if the key is not found or is invalid</param>
        /// <returns>The value of the key or the defaultValue if it does not exist</returns>
        public int ReadInteger(string section, string key, int defVal)
        {
            // Unlike ReadLong and ReadBoolean, a missing key is not written back with the default.
            return GetPrivateProfileInt(section, key, defVal, Filename);
        }

        /// <summary>
        /// Reads a long from the default section
        /// </summary>
        /// <param name="key">The key to read from</param>
        /// <returns>The long value of the key, if not found or invalid it will return 0</returns>
        public long ReadLong(string key)
        {
            // The int 0 converts to long and binds to the (key, long defVal) overload, so this
            // reads the default section.
            return ReadLong(key, 0);
        }

        /// <summary>
        /// Reads the specifie section.key value from the configured file.
        /// It will default to a value of "0" if it doesn't exist or is invalid.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key whose value shall be obtained</param>
        /// <returns>The value of the key or the defaultValue if it does not exist</returns>
        public long ReadLong(string section, string key)
        {
            return ReadLong(section, key, 0);
        }

        /// <summary>
        /// Reads a long from the default section
        /// </summary>
        /// <param name="key">The key to read from</param>
        /// <param name="defVal">A default value if the key doesn't exist or is invalid.</param>
        /// <returns>The long value of the key</returns>
        public long ReadLong(string key, long defVal)
        {
            return ReadLong(Section, key, defVal);
        }

        /// <summary>
        /// Reads the specifie section.key value from the configured file.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key whose value shall be obtained</param>
        /// <param name="defVal">The value to return if the key is not found or is invalid</param>
        /// <returns>The value of the key or the defaultValue if it does not exist</returns>
        public long ReadLong(string section, string key, long defVal)
        {
            // defVal.ToString() is never blank, so reading a missing key always writes the
            // default, even "0", into the file.
            return long.TryParse(ReadString(section, key, defVal.ToString()), out long valor) ? valor : defVal;
        }

        /// <summary>
        /// Reads a string value from the configured file
        /// If the key or section isn't found, it will return null.
        /// </summary>
        /// <param name="key">The key value to read</param>
        /// <returns>A string containing the value</returns>
        public string ReadString(string key)
        {
            // No default is passed, so a missing key is not written back.
            return ReadString(Section, key);
        }

        /// <summary>
        /// Reads a string value from the configured file
        /// If the key or section isn't found, it will return null.
        /// </summary>
        /// <param name="section">The ini-file section that contains the key</param>
        /// <param name="key">The key value to read</param>
        /// <returns>a string containing the value</returns>
        public string ReadString(string section, string key)
        {
            // A null default means nothing is written back, and a missing key returns an empty
            // string, not null.
            return ReadString(section, key, null);
        }

        /// <summary>
        /// Reads a string value from the configured file.
        /// It will default to <value>defVal</value> if the key doesn't exist or the value is invalid
        /// </summary>
        /// <param name="key">The key value to read</param>
        /// <param name="defVal">A default value if the key doesn't exist or is invalid.</param>
        /// <returns>A string containing the value</returns>
        public string ReadString(string section, string key, string defVal)
        {
            StringBuilder str = new StringBuilder(MAX_ENTRY);
            // The API is given "" as its own default, so a missing key and an empty value both
            // come back as an empty string.
            GetPrivateProfileString(section, key, "", str, MAX_ENTRY, Filename);
            string retVal = str.ToString();

            // Only a non-blank default is written back; a blank default returns the empty string
            // read from the file.
            if (!string.IsNullOrWhiteSpace(defVal))
            {
                if (string.IsNullOrEmpty(retVal))
                {
                    // If the write fails, the empty string read from the file is returned instead
                    // of defVal.
                    if (Write(section, key, defVal))
                        return defVal;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes an int value to the default section
        /// </summary>
        /// <param name="key">The key to write the value to</param>
        /// <param name="value">The value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string key, int value)
        {
            return Write(Section, key, value);
        }

        /// <summary>
        /// Writes an string value to the default section
        /// </summary>
        /// <param name="key">The key to write the value to</param>
        /// <param name="value">The value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string key, string value)
        {
            return Write(Section, key, value);
        }

        /// <summary>
        /// Writes an long value to the default section
        /// </summary>
        /// <param name="key">The key to write the value to</param>
        /// <param name="value">The value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string key, long value)
        {
            return Write(Section, key, value);
        }

        /// <summary>
        /// Writes a byte[] value to the default section
        /// </summary>
        /// <param name="key">The key to write the value to</param>
        /// <param name="value">The value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string key, byte[] value)
        {
            return Write(Section, key, value);
        }

        /// <summary>
        /// Writes an bool value to the default section
        /// </summary>
        /// <param name="key">The key to write the value to</param>
        /// <param name="value">The value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string key, bool value)
        {
            return Write(Section, key, value);
        }

        /// <summary>
        /// Writes an int value to the specified section
        /// </summary>
        /// <param name="section">The section to write to</param>
        /// <param name="key">The key to write to</param>
        /// <param name="value">A int value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string section, string key, int value)
        {
            // Written with the current culture's ToString.
            return Write(section, key, value.ToString());
        }

        /// <summary>
        /// Escribe un registro en una sección del nombre
        /// del tipoDeEntidad (como en algunas secciones del Margarita.ini)
        /// </summary>
        /// <param name="section"></param>
        /// <param name="tipoDeEntidad"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Write(string section, string key, CAPATAZ.Modelo.TiposDeEntidad tipoDeEntidad, string value)
        {
            var description = tipoDeEntidad.GetDescription();
            // Example: section "Grid" with description "Cliente" is written to section
            // "Grid_Cliente".
            return Write($"{section}_{description}", key, value);
        }

        /// <summary>
        /// Writes an string value to the specified section
        /// </summary>
        /// <param name="section">The section to write to</param>
        /// <param name="key">The key to write to</param>
        /// <param name="value">A string value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string section, string key, string value)
        {
            // A null value deletes the key instead of writing an empty one.
            return WritePrivateProfileString(section, key, value, Filename) != 0L;
        }

        /// <summary>
        /// Writes an long value to the specified section
        /// </summary>
        /// <param name="section">The section to write to</param>
        /// <param name="key">The key to write to</param>
        /// <param name="value">A long value to write</param>
        /// <returns>True if the value was written, else false</returns>
        public bool Write(string section, string key, long value)
        {
            return Write(section, key, value.ToString());
        }

        public bool Write(string section, string key, byte[] value)
        {
            // Convert.ToString(null) binds to the string overload and yields null, so a null array
            // deletes the key.
            if (value == null)
                return Write(section, key, Convert.ToString(null));
            else
                return Write(section, key, value, 0, value.Length);
        }

        public bool Write(string section, string key, bool value)
        {
            // Written as "True" or "False", which ReadBoolean parses back.
            return Write(section, key, value.ToString());
        }

        public bool Write(string section, string key, byte[] value, int offset, int length)
        {
            if (value == null)
                return Write(section, key, Convert.ToString(null));
            else
                return Write(section, key, Convert.ToBase64String(value, offset, length));
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Gets the configured file name
        /// </summary>
        public string Filename { get; }

        /// <summary>
        /// Gets or sets the default section
        /// </summary>
        public string Section { get; set; }

        #endregion
    }
}
