/*
 * Company model whose identity is Id, Nombre and NombreDb, carrying schema paths, server name,
 * database versions, state, an alternate company and permissions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Modelo;

namespace CAPATAZ.Modelo.Infraestructura
{
    public class Empresa : ModeloBase, IEquatable<Empresa>, IBaseDeDatos
    {
        [RotuloId]
        public int Id { get; set; }

        [MaxLength(120)]
        [RotuloId(1)] public string Nombre { get; set; } = "";

        [MaxLength(120)]
        [RotuloId(2)] public string NombreDb { get; set; } = "";

        /// <summary>
        /// Starts at 0.0 so callers always see a version before one is read; it changes only
        /// through the internal SetVersionDbAxoft.
        /// </summary>
        private Version versionDbAxoft = new Version(0, 0);
        public Version VersionDbAxoft => versionDbAxoft;
        internal void SetVersionDbAxoft(Version value) => versionDbAxoft = value;

        /// <summary>
        /// Same pattern with three parts, 0.0.0, replaced only through the internal setter below.
        /// </summary>
        private Version versionDbCapataz = new Version(0, 0, 0);
        public Version VersionDbCapataz => versionDbCapataz;
        internal void SetVersionDbCapataz(Version value) => versionDbCapataz = value;

        public string RutaEsquema { get; set; } = "";
        public string NombreEsquemaReportesActual { get; set; } = "";
        public string NombreServer { get; set; } = "";
        public string CarpetaEmpresa { get; set; } = "";
        /// <summary>
        /// Internal, so the open connection is reachable only from inside this assembly.
        /// </summary>
        internal IDbConnection DbConnection { get; set; }
        public EstadoDeEmpresa Estado { get; set; }
        public string Habilitada { get; set; }

        public virtual Empresa EmpresaAlternativa { get; set; }
        public ICollection<Permiso> Permisos { get; set; } = new HashSet<Permiso>();

        public Empresa()
        {
        }
        /// <summary>
        /// Two companies match only when all three fields agree; a null other makes the Id
        /// comparison false, so the result is false.
        /// </summary>
        public bool Equals(Empresa other) => Id == other?.Id && Nombre == other?.Nombre && NombreDb == other?.NombreDb;
    }
}
