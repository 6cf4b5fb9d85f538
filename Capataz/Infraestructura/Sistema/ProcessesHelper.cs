/*
 * Finds running processes that run under WOW64 and whose main module file name is in a fixed list,
 * and kills processes by id. GetProcesosZenvefen first filters by bitness with Is32BitProcess and
 * then reads each module name. It disposes every Process object it does not return, so the caller
 * owns the returned ones and should dispose them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace CAPATAZ.Infraestructura.Sistema
{
    public static class ProcessesHelper
    {
        /// <summary>
        /// Names are compared after the module file name is lowercased, so entries must stay
        /// lowercase.
        /// </summary>
        private static readonly string[] nomProcesosZenvefen =
        {
            "zenvefen.exe"                               , "capadmin.exe"                , "capataz.exe"     , "capcall.exe",
            "capcd.exe"                             , "capbusca.exe"                , "caprepo.exe"     , "capserv.exe",
            "cappi.exe"                             , "cappp.exe"                   , "capps.exe"       , "cappv.exe",
            "capma.exe"                             , "capqa.exe"                   , "capub.exe"       , "capse.exe",
            "capatazvb.presentacion.win.adm.exe"    , "capataz.presentacion.win.exe"
        };

        private static bool Is32BitProcess(this Process process)
        {
            // Windows versions below 5.1 return false without calling the API.
            if ((Environment.OSVersion.Version.Major <= 5) &&
                ((Environment.OSVersion.Version.Major != 5) || (Environment.OSVersion.Version.Minor < 1))) return false;

            //Documentation -- PROCESS_QUERY_INFORMATION(0x0400) must be enabled
            try
            {
                bool retVal;
                // This is true only when the call succeeds and reports the process as running
                // under WOW64.
                return WinApi.IsWow64Process(process.Handle, out retVal) && retVal;
            }
            catch (Exception)
            {
                return false; // access is denied to the process
            }
        }

        public static Process[] GetProcesosZenvefen()
        {
            var procesos = Process.GetProcesses();
            // Bitness is checked before MainModule is read, so only processes that pass it are
            // inspected by name.
            var procesos32 = procesos.Where(p => Is32BitProcess(p)).ToList();
            var procesosZenvefenPrg = new List<Process>();
            foreach (var proceso in procesos32)
                try
                {
                    // Reading MainModule can throw, for example when access is denied; the empty
                    // catch skips such processes.
                    var nom = Path.GetFileName(proceso.MainModule.FileName).ToLower();
                    if (nomProcesosZenvefen.Contains(nom)) procesosZenvefenPrg.Add(proceso);
                }
                catch (Exception)
                {
                }

            foreach (var proceso in procesos.Except(procesosZenvefenPrg)) proceso.Dispose();
            return procesosZenvefenPrg.ToArray();
        }

        public static void KillProcessFromId(int processId)
        {
            // Ids of zero or less are ignored.
            if (processId <= 0) return;
            try
            {
                using var process = Process.GetProcessById(processId);
                process.Kill(); // Elimine el proceso
                GC.Collect();
            }
            catch (ArgumentException)
            {
                // El Proceso no está en ejecución
            }
        }
    }
}
