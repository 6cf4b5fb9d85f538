/*
 * Builds this device's identity once and exposes it as a MobileDevice made of an id and a
 * description. The id joins hashes of the platform device id and of the Firebase Installations id
 * into a lower-case string laid out like a GUID. The description is the maker, model and OS
 * version with punctuation turned into dashes. Both values are built on the first read of
 * MobileDevice, and that read blocks until the Firebase call returns.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Gms.Extensions;
using Capataz.Modelo.Mob;
using Capataz.Negocio.Mob;
using Xamarin.Essentials;
using static Capataz.Datos.Mob.App;
using Log = log4net.ILog;
using LogManager = log4net.LogManager;

namespace Capataz.Android.Components
{
    public class DeviceManager : IDeviceManager
    {
        private static readonly Log Log = LogManager.GetLogger(typeof(DeviceManager));

        /// <summary>
        /// Thread-safe Lazy: GenMobileDevice runs once even if several threads read MobileDevice
        /// together, and all of them get the same instance.
        /// </summary>
        private readonly Lazy<MobileDevice> mobileDevice =
           new(GenMobileDevice, true);


        public MobileDevice MobileDevice => mobileDevice.Value;

        /// <summary>
        /// Example: maker "Maker", model "Phone 5", version "11" give "MAKER_Phone 5v11", which
        /// QuitaBadCharacters turns into "MAKER_Phone-5v11".
        /// </summary>
        private static string GenDescription()
        {
            string linea1 = DeviceInfo.Manufacturer.ToUpper() + "_" + DeviceInfo.Model + "v" + DeviceInfo.VersionString;
            return QuitaBadCharacters(linea1);
        }

        

        private static async Task<string> GenGuid()
        {

            /* UUID instalacion:
             https://stackoverflow.com/questions/36414931/firebaseinstanceid-getid-exception-in-xamarin-android
             En FCM el Instance ID has 2 main characteristic
             -  It identifies the application instance uniquely
             -   Its value changes when
                            1 -   delete and recreated
                            2- if user uninstall and reinstall
                            3 - if the user clear the application data

             Generación de UUID:
             https://stackoverflow.com/a/3661976/16541181
             https://stackoverflow.com/a/29167161/16541181
            */

            var deviceId = Plugin.DeviceInfo.CrossDeviceInfo.Current.Id;
            // The platform device id must have at least 8 characters or the range throws; its
            // first 8 characters and the rest are hashed separately.
            var hashDev1 = deviceId[..8].GetHashCode();
            var hashDev2 = deviceId[8..].GetHashCode();

            // Este servicio me genera un Id para esta aplicación en el dispositivo
            var resultado = await Firebase.Installations.FirebaseInstallations.Instance.GetId();
            var instanceId = resultado.ToString();
            Log.Debug($"Firebase App Instance Id: {instanceId}");

            // The Firebase id is split at character 11, so it must be at least 11 characters long.
            var hashString1 = instanceId[..11];
            var hash1 = hashString1.GetHashCode();
            var hashString2 = instanceId[11..];
            var hash2 = hashString2.GetHashCode();

            // "X8" pads each int hash to exactly 8 hex digits, negative values included, so the
            // fixed 4-character slices below always fit.
            var hex1 = hashDev1.ToString("X8");
            var hex2 = hashDev2.ToString("X8");
            var bloque2 = hex2[..4];
            var bloque3 = hex2[4..];

            var hex4 = hash1.ToString("X8");
            var hex5 = hash2.ToString("X8");
            var bloque4 = hex4[..4];
            // The last block takes the final 4 digits of hex4 plus all 8 of hex5, giving 12
            // characters.
            var bloque5 = hex4[4..] + hex5;

            // A first group that starts with "4" gets "f" instead, so "4A1B2C3D" becomes
            // "fA1B2C3D" and, after lower-casing, "fa1b2c3d".
            if (hex1.StartsWith("4"))
                hex1 = "f" + hex1[1..];

            // The result has groups of 8, 4, 4, 4 and 12 hex digits joined by dashes, which is 36
            // characters.
            return $"{hex1}-{bloque2}-{bloque3}-{bloque4}-{bloque5}".ToLower();
        }

        private static MobileDevice GenMobileDevice()
        {
            // Blocks the calling thread on the async Firebase call, because Lazy needs a
            // synchronous factory.
            var id = GenGuid().ConfigureAwait(false).GetAwaiter().GetResult();
            var desc = GenDescription();
            return new(id, desc);
        }

        /// <summary>
        /// Replaces each listed character with "-" and then shrinks runs of dashes.
        /// </summary>
        private static string QuitaBadCharacters(string rawString)
        {
            string replaceWith = "-", estedoble = replaceWith + replaceWith;
            var result = rawString.Replace(" ", replaceWith);
            result = result.Replace("º", replaceWith);
            result = result.Replace("ª", replaceWith);
            result = result.Replace("\\", replaceWith);
            result = result.Replace("!", replaceWith);
            result = result.Replace("|", replaceWith);
            result = result.Replace("·", replaceWith);
            result = result.Replace("$", replaceWith);
            result = result.Replace("%", replaceWith);
            result = result.Replace("&", replaceWith);
            result = result.Replace("/", replaceWith);
            result = result.Replace("(", replaceWith);
            result = result.Replace(")", replaceWith);
            result = result.Replace("=", replaceWith);
            result = result.Replace("\"", replaceWith);
            result = result.Replace("'", replaceWith);
            result = result.Replace("?", replaceWith);
            result = result.Replace("¡", replaceWith);
            result = result.Replace("¿", replaceWith);
            result = result.Replace("`", replaceWith);
            result = result.Replace("^", replaceWith);
            result = result.Replace("[", replaceWith);
            result = result.Replace("+", replaceWith);
            result = result.Replace("*", replaceWith);
            result = result.Replace("]", replaceWith);
            result = result.Replace("´", replaceWith);
            result = result.Replace("¨", replaceWith);
            result = result.Replace("{", replaceWith);
            result = result.Replace("ç", replaceWith);
            result = result.Replace("Ç", replaceWith);
            result = result.Replace("}", replaceWith);
            result = result.Replace(",", replaceWith);
            result = result.Replace(";", replaceWith);
            result = result.Replace(":", replaceWith);
            // Traced on five dashes: the first pass gives three dashes, the "---" pass gives one,
            // and the last two passes shorten any "--" pairs that are left.
            result = result.Replace(estedoble, replaceWith);
            result = result.Replace(estedoble + replaceWith, replaceWith);
            result = result.Replace(estedoble, replaceWith);
            result = result.Replace(estedoble, replaceWith);
            return result;
        }
    }
}
