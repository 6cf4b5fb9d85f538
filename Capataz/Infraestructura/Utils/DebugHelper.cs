/*
 * In DEBUG builds, sends System.Diagnostics.Trace output to one log file per listener name inside
 * a per-module folder, each file paired with a Log4net listener. The static constructor fixes,
 * once per AppDomain, the apartment state, the process, the domain name and the listener names
 * built from it. InitDebug and both InitDebugTests overloads pick a listener name from the
 * apartment state and host module and pass it to SetOutput, which writes the file header and
 * registers listeners under a lock. RemoveListeners closes Trace and strips listeners back to one.
 * Because every public method is Conditional("DEBUG"), callers compiled without DEBUG drop those
 * calls entirely.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Infraestructura.Registro;
using CAPATAZ.Modelo;

namespace CAPATAZ.Infraestructura.Utils
{
    public static class DebugHelper
    {
        #region Campos

        private static readonly ApartmentState apartmentState;
        /// <summary>
        /// Start time per listener name, set only when SetOutput writes a new file header;
        /// GetHoraInicio falls back to the file's creation time for names not found here.
        /// </summary>
        private static readonly Dictionary<string, DateTime> dicInicios = new Dictionary<string, DateTime>();
        private static readonly string dirLog;
        /// <summary>
        /// Time of the last partial mark, shared by all listeners; it is reset whenever a new file
        /// is started and on each ShowParcial.
        /// </summary>
        private static DateTime lastPartialAt;
        private static readonly string listenerDiscovery;
        private static readonly string listenerLoad;
        private static readonly string listenerProceso;
        private static readonly string listenerSelect;
        private static readonly string moduleName;
        private static readonly Process myProcess;
        private static readonly string processTxt;

        /// <summary>
        /// Guards the check-then-add in SetOutput so two threads cannot register the same listener
        /// name twice.
        /// </summary>
        private static readonly object traceListenerLockObject = new object();

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa la clase estática <see cref="DebugHelper"/> class.
        /// </summary>
        static DebugHelper()
        {
            // Taken from whichever thread first touches DebugHelper, so every later MTA/STA branch
            // follows that thread, not the current caller.
            apartmentState = Thread.CurrentThread.GetApartmentState();
            var domain = AppDomain.CurrentDomain;
            var domainName = GetDomainName(domain);
            // All listener names end in the shortened domain name, so each AppDomain writes its
            // own set of files, and ShowTiempos tells them apart by these prefixes.
            listenerDiscovery = "1DiscoverTests." + domainName;
            listenerLoad = "2LoadTests." + domainName;
            listenerProceso = domainName;
            listenerSelect = "3SelectTests." + domainName;
            myProcess = Process.GetCurrentProcess();
            moduleName = myProcess.MainModule.ModuleName.ToUpper();
            processTxt = $"ProcessId: {myProcess.Id} [{apartmentState}]";
            // The id is right-aligned in five characters and the name left-aligned in 30, so id 42
            // renders as "Id:    42".
            ProcessText = $"Id: {myProcess.Id,5}" + $"   Name: {myProcess.ProcessName,-30}" + "   Module: " + moduleName;
            DomainText = $"Id: {domain.Id,5}" + $"   Name: {domainName,-30}" + "   Folder: " + domain.BaseDirectory;
            // Logs go to a subfolder named after the upper-cased main module; CreateDirectory does
            // nothing if the folder already exists.
            dirLog = $@"{Config.TempPathDebug}\{moduleName}";
            Directory.CreateDirectory(dirLog);
        }

        #endregion

        #region Métodos privados

        private static void AddListener(string listenerName, string outputDebugFile)
        {
            var resIdx = Trace.Listeners.Add(new TextWriterTraceListener(outputDebugFile, listenerName));
            AddLogNetListener(listenerName);
            // AutoFlush makes every Trace write reach the file without an explicit Flush.
            Trace.AutoFlush = true;
        }

        private static void AddLogNetListener(string listenerName)
        {
            var log4netListenerName = "Log4net" + listenerName;
            var index = Trace.Listeners.Add(new Log4netTraceListener(log4netListenerName));
            // The Log4net listener carries the listener name with a Log4net prefix, so it is
            // removed by name like its text-file twin.
            Trace.Listeners[index].Name = log4netListenerName;
        }

        private static void EliminaArchivo(string fileName)
        {
            try
            {
                // Any failure, such as a missing or locked file, is swallowed so the caller
                // carries on.
                File.Delete(fileName);
            }
            catch (Exception)
            { }
        }

        private static string GenTimeTxt(string listenerName, string outputDebugFile)
        {
            var now = DateTime.Now;
            var inicio = GetHoraInicio(listenerName, outputDebugFile);
            // With a start of 10:00:00.000 and now at 10:00:02.500 this gives 2.5, shown as "2.500
            // seg." left-aligned in 17 characters, followed by the date and time and the process
            // text.
            var tiempo = (now - inicio).TotalSeconds;
            var tiempoTxt = $"{tiempo:F3} seg.";
            return $"{tiempoTxt,-17}" + $"   {now:dd/MMM HH:mm:ss.fff}" + "   " + processTxt;
        }

        private static string GetDebugFileName(string listenerName)
        {
            return dirLog + @"\" + listenerName + ".log";
        }

        private static string GetDomainName(AppDomain domain)
        {
            string name = domain.FriendlyName;
            // For example, "domain-abc-CAPATAZ.Tests" loses "domain-" to become
            // "abc-CAPATAZ.Tests", is cut at its first dash to "-CAPATAZ.Tests", then loses its
            // dashes and "CAPATAZ.", leaving "Tests".
            name = name.Replace("domain-", "");
            var dashIdx = name.IndexOf('-');
            if (dashIdx >= 0)
                name = name.Substring(dashIdx);
            name = name.Replace("-", "");
            name = name.Replace("CAPATAZ.", "");
            return name;
        }

        private static DateTime GetHoraInicio(string listenerName, string debugFileName)
        {
            DateTime horaInicio;
            // Uses the time SetOutput recorded when it started the file in this process. A file
            // reused with newFile false has no entry, so its creation time on disk is used
            // instead.
            if (dicInicios.ContainsKey(listenerName))
                horaInicio = dicInicios[listenerName];
            else
            {
                horaInicio = File.GetCreationTime(debugFileName);
            }
            return horaInicio;
        }

        private static string GetMiNombreTipo(Type type)
        {
            // Every "CAPATAZ." occurrence is removed, so CAPATAZ.Tests.Foo becomes Tests.Foo. This
            // string serves both as the listener name in InitDebugTests(object) and as the prefix
            // ShowTiempos compares against.
            return type.FullName.Replace("CAPATAZ.", "");
        }

        private static bool IsAppDomainDeVFP()
        {
            // True only when all four conditions hold, in which case InitDebug does nothing.
            return AppDomain.CurrentDomain.Id == 1
                && apartmentState == ApartmentState.STA
                && AppDomain.CurrentDomain.FriendlyName.Contains("testhost")
                && AppDomain.CurrentDomain.IsDefaultAppDomain();
        }

        private static void RemoveListener(string listenerName, Type type)
        {
            // The listener named Default is never removed; any other registered listener has its
            // elapsed time computed through ShowTiempos before removal.
            if (listenerName != "Default")
                if (Trace.Listeners[listenerName] != null)
                {
                    string fileName = GetDebugFileName(listenerName);
                    ShowTiempos(listenerName, type, fileName);

                    Trace.Listeners.Remove(listenerName);
                }
        }

        private static void SetOutput(string listenerName = null, Type type = null, bool newFile = true)
        {
            if (string.IsNullOrWhiteSpace(listenerName))
                listenerName = $"{moduleName}_{apartmentState}";
            lock (traceListenerLockObject)
            {
                if (Trace.Listeners[listenerName] == null)
                {
                    string fileName = GetDebugFileName(listenerName);
                    try
                    {
                        // In an MTA the old file is deleted first, so the next check finds it
                        // missing and writes a fresh header whatever newFile says.
                        if (apartmentState == ApartmentState.MTA)
                            EliminaArchivo(fileName);
                        if ((newFile) || !File.Exists(fileName))
                        {
                            var now = DateTime.Now;
                            // Starting a file resets the shared partial mark and records this
                            // listener's start time for GenTimeTxt.
                            lastPartialAt = now;
                            dicInicios[listenerName] = now;

                            var msg = "*** " + listenerName + " ***" + $"   {now:dd/MMM/yyyy HH:mm:ss.fff}" + "   " + processTxt + Environment.NewLine;
                            msg.ToNewFile(fileName);
                        }
                    }
                    catch (Exception)
                    { }

                    // Errors while preparing the file are ignored above, and the listener is added
                    // regardless.
                    AddListener(listenerName, fileName);
                }
            }
        }

        private static void ShowAssembliesData()
        {
            var domain = AppDomain.CurrentDomain;
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            int totalAssemblies = assemblies.Count();
        }

        private static void ShowDomainData()
        {
            var domain = AppDomain.CurrentDomain;
        }

        private static void ShowModulesData(Process process)
        {
            var list = process.Modules.Cast<ProcessModule>().ToList();
            // Only the last 40 modules are visited: with 55 loaded, 15 are skipped; with 30, none
            // are.
            var skipTotal = Math.Max(list.Count - 40, 0);
            foreach (var pm in list.Skip(skipTotal))
            {
                var fileName = pm.FileName.Replace(@"C:\WINDOWS\Microsoft.Net\assembly\", "");
                fileName = fileName.Replace(@"C:\Program Files (x86)\Microsoft Visual Studio\2019\Professional\", "");
                fileName = fileName.Replace(@"C:\Windows\Microsoft.NET\Framework\", "");
                fileName = fileName.Replace(@"C:\WINDOWS\assembly\NativeImages_", "");
                fileName = fileName.Replace(@"C:\WINDOWS\WinSxS\", "WinSxS\\");
                fileName = fileName.Replace(@"_microsoft.windows.common-controls", "CommonCtrls");
            }
        }

        private static void ShowParcial(string myTypeName, string tag, string methodName)
        {
            // The key joins the last dot-separated part of the type name, as given by
            // LastWord('.') and Left(30), with the method name.
            var key = $"{myTypeName.LastWord('.').Left(30)}.{methodName}";
            var tagPrefix = "";
            var tagSufix = "";
            // Tags starting with INI or FIN, in any letter case, select a leading or trailing line
            // break.
            if (tag.ToUpper().StartsWith("INI"))
                tagPrefix = Environment.NewLine;
            if (tag.ToUpper().StartsWith("FIN"))
                tagSufix = Environment.NewLine;

            var ahora = DateTime.Now;
            // Seconds since the previous mark on any listener; the mark moves to now on every
            // call.
            var transcurrido = (ahora - lastPartialAt).TotalSeconds;
            lastPartialAt = ahora;

            if (transcurrido > 0.5)
            {
            }
        }

        private static void ShowProcessData(Process process)
        {
            ShowDomainData();
            ShowAssembliesData();
            ShowThreadsData(process);
            ShowModulesData(process);
        }

        private static void ShowThreadsData(Process process)
        {
            var totalThreads = process.Threads.Count;
        }

        private static void ShowTiempos(string listenerName, Type type, string outputDebugFile)
        {
            // The elapsed-time text is computed for every listener before the prefix checks below
            // return early for the select, load, proceso and type-named logs.
            string tiempoTxt = GenTimeTxt(listenerName, outputDebugFile);
            tiempoTxt += Environment.NewLine;

            if ((listenerName.StartsWith(listenerDiscovery)) && (apartmentState != ApartmentState.MTA))
            {
            }
            if (listenerName.StartsWith(listenerSelect))
            {
                return;
            }
            if (listenerName.StartsWith(listenerLoad))
            {
                return;
            }
            if (listenerName.StartsWith(listenerProceso))
            {
                return;
            }
            if (type != null)
            {
                var miNombreTipo = GetMiNombreTipo(type);
                if (listenerName.StartsWith(miNombreTipo))
                {
                    return;
                }
            }

            if ((!listenerName.Contains("Log4net")) && (apartmentState != ApartmentState.MTA))
            {
            }
        }
        #endregion

        #region Métodos públicos

        [Conditional("DEBUG")]
        public static void InitDebug()
        {
            // Skipped entirely inside the default testhost STA domain recognised by
            // IsAppDomainDeVFP.
            if (IsAppDomainDeVFP())
                return;
            if (apartmentState == ApartmentState.MTA)
            {
                // The MTA pass starts a new load log whose name ends in .MTA, for example
                // 2LoadTests.Tests.MTA.
                SetOutput($"{listenerLoad}.{apartmentState}");
                ShowDomainData();
            }
            else
            {
                // A later non-MTA pass reattaches to that load log without writing a new header.
                // Since that name then has no dicInicios entry, elapsed times count from the
                // file's creation time.
                if (File.Exists(GetDebugFileName(listenerLoad + ".MTA")))
                    SetOutput(listenerLoad + ".MTA", null, false);
                // Under a TESTHOST module the select log is used; otherwise the log named just by
                // the domain is used.
                if (moduleName.Contains("TESTHOST"))
                {
                    SetOutput(listenerName: listenerSelect);
                }
                else
                {
                    SetOutput(listenerName: listenerProceso);
                }
                ShowProcessData(myProcess);
            }
        }

        [Conditional("DEBUG")]
        public static void InitDebugTests()
        {
            if (apartmentState == ApartmentState.MTA)
            {
                SetOutput(listenerName: listenerDiscovery);
                ShowDomainData();
            }
            else
            {
                // Outside MTA the discovery log is appended to when it already exists instead of
                // being restarted.
                SetOutput(listenerName: listenerDiscovery, newFile: false);
            }
        }

        [Conditional("DEBUG")]
        public static void InitDebugTests(object instance)
        {
            // The log is named after the instance's type, so each test class gets its own file,
            // started anew when that listener is not yet registered; a null instance throws.
            var type = instance.GetType();
            var miNombreTipo = GetMiNombreTipo(type);
            SetOutput(miNombreTipo, type, true);
        }

        [Conditional("DEBUG")]
        public static void RemoveListeners(Type type)
        {
            // Trace.Close flushes and closes every listener; listeners are then removed from the
            // end of the collection until only the first remains.
            Trace.Close();
            while (Trace.Listeners.Count > 1)
                RemoveListener(Trace.Listeners[Trace.Listeners.Count - 1].Name, type);
        }

        [Conditional("DEBUG")]
        public static void ShowParcial(object instance, string tag, [CallerMemberName]string methodName = "")
        {
            if (instance is System.Reflection.MethodBase methodBase)
            {
            }
        }

        /// <summary>
        /// methodName defaults to the calling member's name through CallerMemberName.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ShowParcial(Type type, string tag, [CallerMemberName]string methodName = "")
        {
            ShowParcial(GetMiNombreTipo(type), tag, methodName);
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Both texts are fixed once by the static constructor.
        /// </summary>
        public static string DomainText { get; }

        public static string ProcessText { get; }

        #endregion
    }
}
