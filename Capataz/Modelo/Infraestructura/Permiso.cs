/*
 * Links a company, role and user; the three ids form its identity, and Equals needs all three to
 * match, returning false for null.
 */
using System;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Modelo;

namespace CAPATAZ.Modelo.Infraestructura
{
    [ComVisible(false)]
    public class Permiso : ModeloBase, IEquatable<Permiso>
    {
        [RotuloId] public int IdEmpresa { get; set; }
        [RotuloId(1)] public int IdRol { get; set; }
        [RotuloId(2)] public int IdUsuario { get; set; }
        /// <summary>
        /// The navigation objects take no part in equality, so two permissions with the same ids
        /// are equal whatever objects are loaded.
        /// </summary>
        public Empresa Empresa { get; set; }
        public Rol Rol { get; set; }
        public Usuario Usuario { get; set; }

        public bool Equals(Permiso other) => IdEmpresa == other?.IdEmpresa && IdRol == other?.IdRol && IdUsuario == other?.IdUsuario;
    }
}
