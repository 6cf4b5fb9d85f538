/*
 * Holds descriptive properties of a database server, as returned by MotorDb.GetMotorDbProperties;
 * ProductVersion parses StringVersion.
 */
using System;

namespace CAPATAZ.Infraestructura.Datos
{
    /// <summary>
    /// Las propiedades del servidor de base de datos.
    /// </summary>
    public class MotorDbProperties
    {
        public string EngineEdition { get; set; }
        public string Edition { get; set; }
        public string StringVersion { get; set; }
        public string ServicePack { get; set; }
        public string ServerName { get; set; }
        public string LongVersion { get; set; }
        public bool IsFree { get; set; }

        /// <summary>
        /// Recomputed on every read, so it follows later changes to StringVersion.
        /// </summary>
        public Version ProductVersion => VersionHelper.GetVersionFromString(StringVersion);
    }
}
