using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autofac;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Infraestructura.Utils;
using CAPATAZ.Modelo;
using CAPATAZ.Modelo.Infraestructura;
using Margarita.Modelo;
using Microsoft.Win32;
using File = System.IO.File;
using Math = System.Math;

namespace CAPATAZ.Infraestructura.Configuracion
{
    /// <summary>
    /// Each property reads its source once and keeps the result in a static field for the rest of
    /// the process. Nothing here clears those fields, and no getter takes a lock.
    /// </summary>
    public static class Config
    {
        #region Constantes

        /// <summary>
        /// Path relative to the registry hive. For machine settings GenClavePath may insert
        /// Wow6432Node, while GetVersionesCzRegistry uses this path unchanged under the current
        /// user.
        /// </summary>
        public const string pathKey = @"SOFTWARE\ZENVEFEN\CAPATAZ";

        #endregion

        #region Private variables

        private static IDiccionario diccionario;
        private static IReadOnlyCollection<Empresa> empresas;
        private static GestorDeINIs gesTangoIni;
        private static LlaveCz llaveCz;
        private static string localPath;
        private static string logPathLocal, logPathServer;
        private static string lote;
        private static string nombreDiccionarioTango;
        private static string nombreServidorDiccionarioTango;
        private static string numeroLlaveTg;
        private static string pathCapatazIniLocal;
        private static string pathCapatazIniServer;
        private static string pathTangoConfigDirServer;
        private static string pathTangoIniServer;
        private static string performancePathTemp;
        private static IReadOnlyCollection<Permiso> permisos;
        private static string puertoCloudTango;
        private static IReadOnlyCollection<Rol> roles;
        private static string serie;
        private static string serverPath;
        private static string tempPath;
        private static string tempPathDebug;
        private static string tempPathEmpresas;
        private static string tempPathLog;
        private static string tempPathSql;
        private static string tempPathWeb;
        private static IReadOnlyCollection<Usuario> usuarios;
        private static string usuarioSql;
        private static Version versionCapatazExe;

        #endregion

        #region Private methods

        /// <summary>
        /// Genera el pathKey definitivo de acuerdo a si el SO es 32 o 64 bits
        /// </summary>
        /// <returns>pathKey definitivo</returns>
        private static string GenClavePath()
        {
            string clave = ReemplazaClaveSoftware(pathKey);
            return clave.AddBs();
        }

        private static string GenNombreDicTg()
        {
            // Slashes in the key number become underscores. For example, "12/345" gives
            // "Diccionario_12_345".
            return "Diccionario_" + NumeroLlaveTg.Replace('/', '_');
        }

        private static string GetPrimerNroLlaveTg()
        {
            // Takes the lowest subkey name in string order. First throws when no key is installed.
            return GesParamEquipo.GetSubSections(@"SOFTWARE\Axoft\Tango2000\Llaves").OrderBy(x => x).First();
        }

        /// <summary>
        /// Decided by the pointer size of this process, not by the OS. A 64-bit process gets
        /// Wow6432Node inserted after SOFTWARE, and a 32-bit one gets the key unchanged.
        /// </summary>
        private static string ReemplazaClaveSoftware(string clave)
        {
            // verifica ambiente
            int PointerSize = IntPtr.Size;

            // sistema de 32 bits
            if (PointerSize == 4) return clave;

            // sistema de 64 bits
            return clave.Replace(@"SOFTWARE\", @"SOFTWARE\Wow6432Node\");
        }

        #endregion

        #region Private properties

        private static GestorParametrosEquipo GesParamEquipo => GestorParametrosEquipo.Instance;
        private static GestorParametrosSistema GesParamSistema => GestorParametrosSistema.Instance;

        /// <summary>
        /// Opened once with the INI path. Getting that path requires the Tango key number and its
        /// ConfigDir from the registry.
        /// </summary>
        private static GestorDeINIs GesTangoIni
        {
            get
            {
                if (gesTangoIni == null)
                {
                    gesTangoIni = new GestorDeINIs(PathTangoIniServer);
                }
                return gesTangoIni;
            }
        }

        /// <summary>
        /// Obtiene la Llave Capataz
        /// </summary>
        /// <returns>Objeto Llave Capataz</returns>

        internal static LlaveCz LlaveCz
        {
            // Built from NumeroLlaveCz on first use, so Lote and Serie must be readable by then.
            get
            {
                if (llaveCz == null)
                {
                    llaveCz = new LlaveCz(NumeroLlaveCz, TipoDeLlave.Cloud);
                }
                return llaveCz;
            }
        }

        #endregion

        #region Metodos Internos

        /// <summary>
        /// Obtiene el password que ingresará el usuario al entrar a CZ que logue con usuario ZENVEFEN
        /// Se genera a partir de la fecha del sistema, el día de la semana y el nombre del equipo.
        /// </summary>

        internal static string GenPassLoginSys()
        {
            string newMask = "";
            var today = DateTime.Today;
            int week = (int)today.DayOfWeek;
            bool esImpar = today.Day % 2 == 0 ? true : false;
            string cypher1, hexa;
            if (esImpar)
            {
                cypher1 = Math.Truncate(Math.Log(today.ToOADate() + 2415019) * week * 1000000).ToString().PadLeft(8, '0');
                hexa = $@"ZENVEFEN{week}SOFT";
                hexa = hexa.Left(4).ToUpper() + hexa.Right(4).ToLower();
            }
            else
            {
                cypher1 = Math.Truncate(Math.Pow(today.ToOADate() + 2415019, 0.14285714285714285) * week * 1000000).ToString().PadLeft(8, '0');
                hexa = $@"ACBF{week}EEA";
                hexa = hexa.Right(4).ToLower() + hexa.Left(4).ToUpper();
            }
            for (int i = 0; i < 8; i++)
            {
                if (esImpar)
                {
                    newMask += cypher1.Substring(i, 1) + hexa.Substring(i, 1);
                }
                else
                {
                    newMask += hexa.Substring(i, 1) + cypher1.Substring(i, 1);
                }
            }
            var machineName = System.Environment.MachineName;
            newMask = $@"{machineName.Left(2).ToLower()}{newMask}{machineName.Substring(2).ToProper()}";
            return newMask;
        }

        /// <summary>
        /// Obtiene el password en texto plano que usa Capataz para ingresar a SQL cuando no se usa la autenticacion Windows
        /// </summary>
        internal static string GetPasswordZenvefenSql()
        {
            return "<SQL_PASSWORD>";
        }

        /// <summary>
        /// Retorna el lote de la llave que usa CAPATAZ
        /// </summary>

        internal static string Lote
        {
            get
            {
                // Read once from the system parameters. If Read returns null, the field stays null
                // and the value is read again on the next access.
                if (lote == null)
                {
                    lote = GesParamSistema.Read("CAPATAZ", "LOTE_LLAVE");
                }
                return lote;
            }
        }

        internal static string Serie
        {
            get
            {
                // Same rule as Lote: a null result is read again on the next access.
                if (serie == null)
                {
                    serie = GesParamSistema.Read("CAPATAZ", "SERIE_LLAVE");
                }
                return serie;
            }
        }

        #endregion

        #region Metodos Publicos

        public static string GetTempPathEmpresa() => GetTempPathEmpresa(null);

        public static string GetTempPathEmpresa(string nombreDb)
        {
            // Without a name, the database of the logged company is used, or "SinNombreDb" when no
            // company is logged in.
            if (string.IsNullOrWhiteSpace(nombreDb))
            {
                if (ZenvefenLogon.Existe && ZenvefenLogon.Instance.is_obj_log_empresa())
                {
                    nombreDb = ZenvefenLogon.Instance.get_db_name_ax();
                }
                else
                {
                    nombreDb = "SinNombreDb";
                }
            }

            // Characters invalid in a file name become "_". CreateDirectory does nothing when the
            // folder already exists, so repeated calls return the same path.
            string path = TempPathEmpresas + @"\" + nombreDb.QuitaInvalidCharsForFileName("_");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetTempPathEmpresaActividad(string nombreDb, string nombreActividad) => GetTempPathEmpresaActividad(nombreDb, nombreActividad, null);

        public static string GetTempPathEmpresaActividad(string nombreDb, string nombreActividad, string nombreTarea)
        {
            // The activity and task names go into the path as given. Only the database name is
            // filtered.
            string path = GetTempPathEmpresa(nombreDb) + @"\" + nombreActividad;
            if (!string.IsNullOrWhiteSpace(nombreTarea)) path += @"\" + nombreTarea;
            Directory.CreateDirectory(path);
            return path;
        }

        public static Version GetVersionEjecutable(string fullPathejecutable)
        {
            if (File.Exists(fullPathejecutable))
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(fullPathejecutable);

                // chequea que no este en formato XXXPP
                if (fvi.ProductMajorPart > 99)
                {
                    // A major part over 99 packs the major and minor numbers as XXXPP. For
                    // example, 2110 gives 21.10, and the file's minor and build parts follow as
                    // the third and fourth parts.
                    int major = fvi.ProductMajorPart / 100;
                    int minor = fvi.ProductMajorPart - (major * 100);
                    return new Version(major, minor, fvi.ProductMinorPart, fvi.ProductBuildPart);
                }
                else
                {
                    // Only three parts are used here, so the file's private part is dropped.
                    return new Version(fvi.ProductMajorPart, fvi.ProductMinorPart, fvi.ProductBuildPart);
                }
            }
            else
            {
                throw new Exception($@"El ejecutable '{fullPathejecutable}' no existe!");
            }
        }

        /// <summary>
        /// Obtiene las versiones de CAPATAZ registradas para el usuario actual
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<VersionAuditoria> GetVersionesCzRegistry()
        {
            var versions = new List<VersionAuditoria>();
            var r = new GestorDeRegistryCurrentUser();
            // Reads the current user hive with no Wow6432Node change. A missing key gives an empty
            // list.
            using var keyVersiones = r.RegistryKey.OpenSubKey(pathKey);

            foreach (var version in keyVersiones?.GetSubKeyNames() ?? new string[0])
            {
                // Subkey names without a dot are skipped.
                if (version.IndexOf(".") < 0)
                {
                    continue;
                }

                // Left-padded with zeros to 9 characters. For example, "2.1.0" becomes
                // "00002.1.0", and longer names stay as they are.
                var versionPaddeada = version.PadLeft(9, Convert.ToChar("0"));
                versions.Add(new VersionAuditoria
                {
                    Key = $@"HKEY_CURRENT_USER\{pathKey}\{version}",
                    Version = versionPaddeada
                });
            }

            return versions.AsEnumerable();
        }

        #endregion

        #region Propiedades Publicas

        public static IDiccionario Diccionario
        {
            get
            {
                if (diccionario == null)
                {
                    // Both the dictionary name and the server name throw when the Tango INI cannot
                    // supply them.
                    diccionario = new Diccionario(NombDiccTg, NombServidorDiccTg);
                }
                return diccionario;
            }
        }

        /// <summary>
        /// Obtiene las Empresas
        /// </summary>
        /// <returns>Colección de Empresas</returns>

        public static IReadOnlyCollection<Empresa> Empresas
        {
            get
            {
                if (empresas == null)
                {
                    // Empresas resolves from the User scope, while Permisos, Roles and Usuarios
                    // use the Activity scope. All of them stay cached after those scopes are
                    // disposed.
                    var crud = AFac.U.Resolve<ICrudReadDicc<Empresa>>();
                    empresas = crud.GetEntidades();
                }
                return empresas;
            }
        }

        /// <summary>
        /// Obtiene la carpeta Local
        /// </summary>
        /// <returns>String con ruta Local</returns>

        public static string LocalPath
        {
            get
            {
                if (localPath == null)
                {
                    var clave = GenClavePath();
                    // An empty default lets a missing value reach the check below.
                    localPath = GesParamEquipo.Read(clave, "LocalPath", "");

                    // verifica
                    if (string.IsNullOrWhiteSpace(localPath)) throw new InvalidOperationException("CAPATAZ No pudo obtener un valor de LocalPath válido.");
                }
                return localPath;
            }
        }

        public static string LogPathLocal
        {
            get
            {
                if (logPathLocal == null)
                {
                    // Created on first access. LocalPath must already be readable from the
                    // registry.
                    logPathLocal = LocalPath + @"\LOG";
                    Directory.CreateDirectory(logPathLocal);
                }
                return logPathLocal;
            }
        }

        public static string LogPathServer
        {
            get
            {
                if (logPathServer == null)
                {
                    // Created on first access. ServerPath must already be readable from the
                    // registry.
                    logPathServer = ServerPath + @"\LOG";
                    Directory.CreateDirectory(logPathServer);
                }
                return logPathServer;
            }
        }

        /// <summary>
        /// Obtiene el nombre del diccionario de Tango
        /// </summary>

        public static string NombDiccTg
        {
            get
            {
                if (nombreDiccionarioTango == null)
                {
                    // When the INI has no DataBaseName, falls back to "Diccionario_" plus the
                    // Tango key number. That fallback is computed even when the INI has the value.
                    nombreDiccionarioTango = GesTangoIni.ReadString("DataBase", "DataBaseName", GenNombreDicTg());

                    if (String.IsNullOrWhiteSpace(nombreDiccionarioTango))
                    {
                        throw new InvalidOperationException("CAPATAZ No pudo obtener el Nombre del Diccionario de TANGO. desde " + GesTangoIni.Filename + " con el usuario " + System.Environment.UserName + ".");
                    }
                }
                return nombreDiccionarioTango;
            }
        }

        /// <summary>
        /// Obtiene el nombre del servidor del diccionario de Tango, desde el INI de Tango
        /// </summary>

        public static string NombServidorDiccTg
        {
            get
            {
                if (nombreServidorDiccionarioTango == null)
                {
                    // No default here, so a missing ServerName throws below.
                    nombreServidorDiccionarioTango = GesTangoIni.ReadString("DataBase", "ServerName");

                    if (String.IsNullOrWhiteSpace(nombreServidorDiccionarioTango))
                    {
                        throw new InvalidOperationException("CAPATAZ No pudo obtener el Nombre del Servidor SQL del Diccionario de TANGO. desde " + GesTangoIni.Filename + " con el usuario " + System.Environment.UserName + ".");
                    }
                }
                return nombreServidorDiccionarioTango;
            }
        }

        /// <summary>
        /// Devuelve el numero de lote / serie de acuerdo a las variables que toma de Parametros
        /// </summary>

        public static string NumeroLlaveCz => Lote + "-" + Serie;

        /// <summary>
        /// Obtiene el número de llave de Tango
        /// </summary>

        public static string NumeroLlaveTg
        {
            get
            {
                if (numeroLlaveTg == null)
                {
                    // A blank parameter falls back to the first Tango key installed on the
                    // machine. With none installed, First throws before the check below.
                    numeroLlaveTg = GesParamSistema.Read("TANGO", "NRO_LLAVE");

                    if (String.IsNullOrWhiteSpace(numeroLlaveTg)) numeroLlaveTg = GetPrimerNroLlaveTg();

                    if (String.IsNullOrWhiteSpace(numeroLlaveTg))
                    {
                        throw new InvalidOperationException("CAPATAZ No pudo obtener el Número de Llave de TANGO.");
                    }
                }
                return numeroLlaveTg;
            }
        }

        /// <summary>
        /// Obtiene el path con nombre de archivo CAPATAZ.INI Local
        /// </summary>

        public static string PathCapatazIniLocal
        {
            get
            {
                if (pathCapatazIniLocal == null)
                {
                    pathCapatazIniLocal = LocalPath.AddBs() + "CAPATAZ.INI";
                }
                return pathCapatazIniLocal;
            }
        }

        /// <summary>
        /// Obtiene el path con nombre de archivo CAPATAZ.INI del Server
        /// </summary>

        public static string PathCapatazIniServer
        {
            get
            {
                if (pathCapatazIniServer == null)
                {
                    pathCapatazIniServer = ServerPath.AddBs() + "CAPATAZ.INI";
                }
                return pathCapatazIniServer;
            }
        }

        /// <summary>
        /// Obtiene el path de Configuración de Tango - Server, en el registry de MicroSoft
        /// </summary>

        public static string PathTangoConfigDirServer
        {
            get
            {
                if (pathTangoConfigDirServer == null)
                {
                    // The Tango key path is read as given, without ReemplazaClaveSoftware.
                    pathTangoConfigDirServer = GesParamEquipo.Read(@"SOFTWARE\Axoft\Tango2000\Llaves\" + NumeroLlaveTg, "ConfigDir", "");

                    if (String.IsNullOrWhiteSpace(pathTangoConfigDirServer)) throw new InvalidOperationException("CAPATAZ No pudo obtener Carpeta ConfigDir de TANGO.");
                }
                return pathTangoConfigDirServer;
            }
        }

        /// <summary>
        /// Obtiene el path con nombre de archivo TANGO.INI del Server
        /// </summary>
        /// <returns>String con la ruta del TANGO.INI</returns>

        public static string PathTangoIniServer
        {
            get
            {
                if (pathTangoIniServer == null)
                {
                    // The INI path depends on the ConfigDir read from the registry, so a missing
                    // ConfigDir throws here too.
                    pathTangoIniServer = PathTangoConfigDirServer.AddBs() + "TANGO.INI";
                }
                return pathTangoIniServer;
            }
        }

        /// <summary>
        /// Obtiene el path de performance Temporal, para uso del usuario
        /// </summary>

        public static string PerformancePathTemp
        {
            get
            {
                if (performancePathTemp == null)
                {
                    // Created on first access under TempPath.
                    performancePathTemp = TempPath + @"\_Performance";
                    Directory.CreateDirectory(performancePathTemp);
                }
                return performancePathTemp;
            }
        }

        public static IReadOnlyCollection<Permiso> Permisos
        {
            get
            {
                if (permisos == null)
                {
                    var crud = AFac.R.Resolve<ICrudReadDicc<Permiso>>();
                    permisos = crud.GetEntidades();
                }
                return permisos;
            }
        }

        public static string PuertoCloudTango
        {
            get
            {
                if (puertoCloudTango == null)
                {
                    // Unlike ConfigDir, this key path goes through ReemplazaClaveSoftware.
                    var clave = ReemplazaClaveSoftware($@"SOFTWARE\Axoft\Astor\{NumeroLlaveTg}\Client");
                    // Defaults to "17000" when no port is stored, so the check below fails only
                    // for a blank stored value.
                    puertoCloudTango = GesParamEquipo.Read(clave, "TangoCloudPort", "17000");

                    // verifica
                    if (string.IsNullOrWhiteSpace(puertoCloudTango)) throw new InvalidOperationException("CAPATAZ No pudo obtener un valor de Puerto de Cloud válido.");
                }
                return puertoCloudTango;
            }
        }

        /// <summary>
        /// Obtiene los Roles
        /// </summary>
        /// <returns>Colección de Roles</returns>

        public static IReadOnlyCollection<Rol> Roles
        {
            get
            {
                if (roles == null)
                {
                    var crud = AFac.R.Resolve<ICrudReadDicc<Rol>>();
                    roles = crud.GetEntidades();
                }
                return roles;
            }
        }

        /// <summary>
        /// Obtiene la carpeta Server
        /// </summary>
        /// <returns>String con ruta Server</returns>

        public static string ServerPath
        {
            get
            {
                if (serverPath == null)
                {
                    var clave = GenClavePath();
                    // An empty default lets a missing value reach the check below.
                    serverPath = GesParamEquipo.Read(clave, "ServerPath", "");

                    // verifica
                    if (string.IsNullOrWhiteSpace(serverPath)) throw new InvalidOperationException("CAPATAZ No pudo obtener un valor de ServerPath válido.");
                }
                return serverPath;
            }
        }

        public static string TempLogPath
        {
            get
            {
                if (tempPathLog == null)
                {
                    tempPathLog = TempPath + @"\_LOG";
                    Directory.CreateDirectory(tempPathLog);
                }
                return tempPathLog;
            }
        }

        public static string TempPath
        {
            get
            {
                if (tempPath == null)
                {
                    // GetTempPath ends with a separator, so this is the CAPATAZ folder inside the
                    // user's temp folder.
                    tempPath = Path.GetTempPath() + @"CAPATAZ";
                    Directory.CreateDirectory(tempPath);
                }
                return tempPath;
            }
        }

        public static string TempPathDebug
        {
            get
            {
                if (tempPathDebug == null)
                {
                    tempPathDebug = TempPath + @"\_Debug";
                    Directory.CreateDirectory(tempPathDebug);
                }
                return tempPathDebug;
            }
        }

        public static string TempPathEmpresas
        {
            get
            {
                if (tempPathEmpresas == null)
                {
                    tempPathEmpresas = TempPath + @"\EMPRESAS";
                    Directory.CreateDirectory(tempPathEmpresas);
                }
                return tempPathEmpresas;
            }
        }

        public static string TempPathSql
        {
            get
            {
                if (tempPathSql == null)
                {
                    tempPathSql = TempPath + @"\_SQL";
                    Directory.CreateDirectory(tempPathSql);
                }
                return tempPathSql;
            }
        }

        public static string TempPathWeb
        {
            get
            {
                if (tempPathWeb == null)
                {
                    tempPathWeb = TempPath + @"\_Web";
                    Directory.CreateDirectory(tempPathWeb);
                }
                return tempPathWeb;
            }
        }

        /// <summary>
        /// Obtiene los Usuarios
        /// </summary>
        /// <returns>Colección de Usuarios</returns>

        public static IReadOnlyCollection<Usuario> Usuarios
        {
            get
            {
                if (usuarios == null)
                {
                    var crud = AFac.R.Resolve<ICrudReadDicc<Usuario>>();
                    usuarios = crud.GetEntidades();
                }
                return usuarios;
            }
        }

        /// <summary>
        /// Obtiene el usuario de Sql con el que CAPATAZ accederá a SQL Server
        /// </summary>

        public static string UsuarioSql
        {
            get
            {
                if (usuarioSql == null)
                {
                    // Defaults to "ZENVEFEN" when the parameter is missing.
                    usuarioSql = GesParamSistema.Read("CAPATAZ".ToUpper(), "UsuarioSQL", "ZENVEFEN");
                }
                return usuarioSql;
            }
        }

        public static Version VersionCapatazExe
        {
            get
            {
                // default(Version) is null, so the executable's version is read once.
                if (versionCapatazExe == default(Version))
                {
                    string full = LocalPath.AddBs() + @"CAPATAZ".ForceExt("EXE");
                    // GetVersionEjecutable throws when CAPATAZ.EXE is not in LocalPath.
                    versionCapatazExe = GetVersionEjecutable(full);
                }
                return versionCapatazExe;
            }
        }

        public static Version VersionDbTg
        {
            get
            {
                // Not cached. It asks the current logon on every access.
                var logon = ZenvefenLogon.Instance;
                string tipoVersion = null;
                return logon.GetVersDbAx(ref tipoVersion).ToVersion();
            }
        }

        /// <summary>
        /// Obtiene la versión de Tango al que se ha conectado
        /// </summary>

        public static Version VersionTg => VersionHelper.GetVersionFromString(ZenvefenLogon.Instance.get_tg_version(true));

        #endregion

        /// <summary>
        /// Version holds the zero-padded subkey name and Key holds its full HKEY_CURRENT_USER path.
        /// </summary>
        public class VersionAuditoria
        {
            public string Key { get; set; }
            public string Version { get; set; }
        }
    }
}
