// STAND-IN de Android.Content, Android.Content.PM y Android.Content.Res (Mono.Android): el Context de la app y lo que
// da: su paquete (nombre y versión del AndroidManifest.xml, el Intent de su Activity de inicio), sus recursos y sus
// servicios (el de notificaciones). El "APK" es el ensamblado de la app: lleva embebidos AndroidManifest.xml y res/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => Application.Context;

        public virtual Resources Resources => ApplicationContext.Resources;

        public virtual string PackageName => ApplicationContext.PackageName;

        public virtual PackageManager PackageManager => ApplicationContext.PackageManager;

        public virtual Java.Lang.Object GetSystemService(string name) => ApplicationContext.GetSystemService(name);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000
    }

    public class Intent
    {
        /// <summary>
        /// Android's Intent(string) takes an action. This stub stores the string as the target
        /// component instead.
        /// </summary>
        public Intent(string component) => Component = component;

        /// <summary>La Activity que abre, con el nombre del manifiesto.</summary>
        public string Component { get; }

        public ActivityFlags Flags { get; private set; }

        public IDictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras[name] = value;
            return this;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        /// <summary>El botón: -1 el positivo, -2 el negativo, -3 el neutro.</summary>
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public class PackageInfo
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private readonly string paquete;
        private readonly string versionName;
        private readonly string launcher;

        internal PackageManager(Assembly apk)
        {
            using (var manifiesto = apk.GetManifestResourceStream("AndroidManifest.xml")
                ?? throw new FileNotFoundException("El paquete no tiene AndroidManifest.xml."))
            {
                var raiz = XDocument.Load(manifiesto).Root;
                paquete = (string)raiz.Attribute("package");
                versionName = (string)raiz.Attribute(android + "versionName");
                launcher = raiz.Descendants("activity")
                    .FirstOrDefault(a => a.Descendants("category").Any(c => (string)c.Attribute(android + "name") == "android.intent.category.LAUNCHER"))
                    ?.Attribute(android + "name")?.Value;
            }
        }

        internal string Paquete => paquete;

        public Intent GetLaunchIntentForPackage(string packageName)
            => packageName == paquete && launcher != null ? new Intent(launcher) : null;

        /// <summary>
        /// The flags are ignored, and an unknown package throws ArgumentException here, where
        /// Android throws PackageManager.NameNotFoundException.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
            => packageName == paquete ? new PackageInfo { VersionName = versionName }
                                      : throw new ArgumentException($"No está instalado el paquete {packageName}.");
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        private readonly Assembly apk;
        private readonly Dictionary<int, (string Tipo, string Nombre)> recursos = new Dictionary<int, (string, string)>();
        private readonly Dictionary<string, string> archivos;
        private readonly Dictionary<string, string> textos;

        internal Resources(Assembly apk)
        {
            this.apk = apk;
            var designer = apk.GetCustomAttribute<ResourceDesignerAttribute>()
                ?? throw new InvalidOperationException("El paquete no nombra su clase Resource.");
            foreach (var tipo in apk.GetType(designer.FullName, true).GetNestedTypes())
                foreach (var campo in tipo.GetFields(BindingFlags.Public | BindingFlags.Static))
                    recursos[(int)campo.GetValue(null)] = (tipo.Name.ToLowerInvariant(), campo.Name);
            archivos = apk.GetManifestResourceNames().Where(n => n.StartsWith("res")).ToDictionary(
                n => Path.ChangeExtension(n.Replace('\\', '/'), null).Substring("res/".Length), n => n);
            using (var strings = Abre("values/strings"))
                textos = XDocument.Load(strings).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
        }

        public string GetString(int id) => textos[Recurso(id, "string")];

        public string GetResourceEntryName(int id) => Recurso(id, null);

        /// <summary>El id del recurso de ese tipo y nombre; 0 si no lo hay.</summary>
        internal int Id(string tipo, string nombre) => recursos.FirstOrDefault(r => r.Value == (tipo, nombre)).Key;

        /// <summary>El archivo de res/ de ese recurso (p. ej. layout/msgs_view, drawable/...).</summary>
        internal Stream Abre(int id, string tipo) => Abre(tipo + "/" + Recurso(id, tipo));

        /// <summary>El ancho y el alto del PNG del recurso (drawable o mipmap).</summary>
        internal (string Nombre, int Ancho, int Alto) Imagen(int id)
        {
            var (tipo, nombre) = recursos.TryGetValue(id, out var r) ? r : default;
            using (var png = new BinaryReader(Abre(id, tipo)))
            {
                var cabecera = png.ReadBytes(24);
                int Entero(int i) => cabecera[i] << 24 | cabecera[i + 1] << 16 | cabecera[i + 2] << 8 | cabecera[i + 3];
                return (nombre, Entero(16), Entero(20));
            }
        }

        /// <summary>
        /// An id that is missing or of another type throws KeyNotFoundException in this stub.
        /// Android's GetString and GetResourceEntryName throw Resources.NotFoundException.
        /// </summary>
        private string Recurso(int id, string tipo)
            => recursos.TryGetValue(id, out var r) && (tipo == null || r.Tipo == tipo) ? r.Nombre
                : throw new KeyNotFoundException($"Resource ID #0x{id:x} ({tipo}) no existe.");

        private Stream Abre(string archivo)
            => archivos.TryGetValue(archivo, out var nombre) ? apk.GetManifestResourceStream(nombre)
                : throw new FileNotFoundException($"El paquete no tiene res/{archivo}.");
    }
}
