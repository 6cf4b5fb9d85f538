using Autofac;
using CAPATAZ.Infraestructura.Utils;
using CAPATAZ.Modelo;

namespace CAPATAZ.Infraestructura.Configuracion
{
    /// <summary>
    /// Base for the parameter managers: every call goes to ReaderWriterString, booleans are stored
    /// as "SI"/"NO" and numbers as decimal text.
    /// </summary>
    public abstract class GestorParametros : ClaseDisposable, IGestorDeParametros, IReaderWriterString
    {
        protected GestorParametros(IReaderWriterString readerWriterString)
        {
            AFac.CheckInstanceWay();
            ReaderWriterString = readerWriterString;
        }

        public IReaderWriterString ReaderWriterString { get; }

        #region Metodos Privados

        /// <summary>
        /// Only "SI", in any letter case, is true. Null, empty, "NO" or any other text gives false.
        /// </summary>
        private static bool StringToBoolean(string valor)
        {
            if (valor?.ToUpper() == "SI") return true;
            return false;
        }

        /// <summary>
        /// Text that is not a valid int (null, empty, "12.5", or beyond the int range) reads as 0,
        /// the same as a stored 0.
        /// </summary>
        private static int StringToInt(string valorString)
        {
            int valorInt;
            bool ok = int.TryParse(valorString, out valorInt);
            if (ok) return valorInt;
            return 0;
        }

        #endregion Metodos Privados

        public void DeleteEntry(string section, string entry) => ReaderWriterString.DeleteEntry(section, entry);

        public int DeleteSection(string section) => ReaderWriterString.DeleteSection(section);

        public bool HasEntry(string section, string entry) => ReaderWriterString.HasEntry(section, entry);

        public bool HasSection(string section) => ReaderWriterString.HasSection(section);

        public string Read(string section, string entry) => ReaderWriterString.Read(section, entry);

        /// <summary>
        /// An empty or whitespace value is replaced by the default and also written back, so the
        /// first read stores it. A null default skips both steps and returns the stored value as
        /// is.
        /// </summary>
        public string Read(string section, string entry, string defaultValue)
        {
            var valor = Read(section, entry);
            if (defaultValue != null && string.IsNullOrWhiteSpace(valor))
            {
                Write(section, entry, defaultValue);
                return defaultValue;
            }
            return valor;
        }

        public string Read(string section, string entry, TiposDeEntidad tipoDeEntidad) => ReaderWriterString.Read(section, entry, tipoDeEntidad);

        public bool ReadBoolean(string section, string entry)
        {
            var valorString = Read(section, entry);
            return StringToBoolean(valorString);
        }

        public bool ReadBoolean(string section, string entry, bool defaultValue)
        {
            // The default goes in as "SI"/"NO", the same form WriteBoolean writes, so
            // StringToBoolean reads it back correctly.
            var valorString = Read(section, entry, defaultValue ? "SI" : "NO");
            return StringToBoolean(valorString);
        }

        public int ReadNumber(string section, string entry)
        {
            var valorString = Read(section, entry);
            return StringToInt(valorString);
        }

        public int ReadNumber(string section, string entry, int defaultValue)
        {
            // The default is written as its decimal text, e.g. 30 becomes "30", and is parsed back
            // the same way as a stored value.
            var valorString = Read(section, entry, defaultValue.ToString());
            return StringToInt(valorString);
        }

        public void Write(string section, string entry, string value) => ReaderWriterString.Write(section, entry, value);

        public void Write(string section, string entry, TiposDeEntidad tipoDeEntidad, string value) => ReaderWriterString.Write(section, entry, tipoDeEntidad, value);

        public void WriteBoolean(string section, string entry, bool value) => Write(section, entry, value ? "SI" : "NO");

        public void WriteNumber(string section, string entry, long value) => Write(section, entry, value.ToString());
    }

    /// <summary>
    /// The same GestorDeRegistry serves both as the reader/writer passed to the base class and as
    /// the source of subsections.
    /// </summary>
    public abstract class GestorParametrosConSubSecciones : GestorParametros, IHasSubSections
    {
        public GestorParametrosConSubSecciones(GestorDeRegistry gestorDeRegistry) : base(gestorDeRegistry)
        {
            GestorDeSubSecciones = gestorDeRegistry;
        }

        #region IHasSubSections

        public IHasSubSections GestorDeSubSecciones { get; }

        #endregion IHasSubSections

        public string[] GetSubSections(string section)
        {
            return GestorDeSubSecciones.GetSubSections(section);
        }
    }

    public class GestorParametrosEmpresa : GestorParametros
    {
        public GestorParametrosEmpresa(IReaderWriterStringFromDb readerWriterStringFromDb)
            : base(readerWriterStringFromDb)
        {
        }

        public static GestorParametrosEmpresa Instance => AFac.E.Resolve<GestorParametrosEmpresa>();
    }

    public class GestorParametrosEquipo : GestorParametrosConSubSecciones
    {
        public GestorParametrosEquipo(GestorDeRegistryLocalMachine readerWriterString) : base(readerWriterString)
        {
        }

        public static GestorParametrosEquipo Instance => AFac.Singleton.Resolve<GestorParametrosEquipo>();
    }

    public class GestorParametrosSistema : GestorParametros
    {
        public GestorParametrosSistema(IReaderWriterString readWriter) : base(readWriter)
        {
        }

        public static GestorParametrosSistema Instance => AFac.Singleton.Resolve<GestorParametrosSistema>();
    }

    public class GestorParametrosWinUser : GestorParametrosConSubSecciones
    {
        public GestorParametrosWinUser(GestorDeRegistryCurrentUser readerWriterString) : base(readerWriterString)
        {
        }

        public static GestorParametrosWinUser Instance => AFac.Singleton.Resolve<GestorParametrosWinUser>();
    }
}
