/*
 * Holds one shared Iul_logon instance behind a Lazy. By default, Instance creates the COM object
 * registered under ul_logon's class GUID on first use, while SetInstance replaces it with a
 * supplied object under a lock.
 */
using caplogon;
using System;
using System.Runtime.InteropServices;

namespace CAPATAZ.Infraestructura
{
    public static class ZenvefenLogon
    {
        static Lazy<Iul_logon> instance = new Lazy<Iul_logon>(() => (Iul_logon)Activator.CreateInstance(Marshal.GetTypeFromCLSID(typeof(ul_logon).GUID)));

        internal static void SetInstance(Iul_logon zenvefenLogon)
        {
            if (zenvefenLogon == null)
                throw new ArgumentNullException($"El Singleton {nameof(ZenvefenLogon)}\r\nno se puede Setear con\r\nla referencia de {typeof(Iul_logon).FullName} nula!");
            lock (instanceLockObject)
            {
                instance = new Lazy<Iul_logon>(() => zenvefenLogon);
                // Forcing the value right away makes Existe report true as soon as an object is
                // injected.
                _ = instance.Value; // el logon inyectado ya existe
            }
        }
        internal static bool Existe { get => instance.IsValueCreated; }

        static readonly object instanceLockObject = new object();

        public static Iul_logon Instance { get => instance.Value; }
    }
}
