/*
 * User model whose properties carry ColumnaDb column names; the name constructor trims and sets
 * Nombre, then raises the static BuildingUsuario event so subscribers receive the partly built
 * user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using System.Security;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Modelo;

namespace CAPATAZ.Modelo.Infraestructura
{
    [NotMapped] 
    public class Usuario : ModeloBase, IUsuario, IEquatable<Usuario>
    {
        public delegate void BuildingUsuarioDelegate(Usuario usuario, string nombreUsuario);

        [RotuloId(0), ColumnaDb("IDUsuario")]
        public int Id { get; set; }

        [RotuloId(1), ColumnaDb("NombreUsuario"), Identificador]
        public string Nombre { get; set; }

        [ColumnaDb("NombreCompleto")]
        public string NombreCompleto { get; set; } = "";

        [ColumnaDb("DominioCuenta")]
        public string NombreDominio { get; set; }

        [ColumnaDb("Email")]
        public string Email { get; set; }

        [ColumnaDb("UsuarioDeRed")] 
        public string UsuarioDeRed { private get; set; }
        /// <summary>
        /// Stored as "S" or "N" in UsuarioDeRed; reads true for "S" or "s" and false for null.
        /// </summary>
        public bool DeRed { get => (UsuarioDeRed?.ToUpper() ?? "") == "S"; internal set => UsuarioDeRed = value ? "S" : "N"; }

        [ColumnaDb("IDEmpresa")]
        public int? IdEmpresaPredeterminada { get; set; }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        internal SecureString Password { get; set; }

        public ICollection<Permiso> Permisos { get; set; } = new HashSet<Permiso>();

        /// <summary>
        /// Static, so one set of handlers serves every Usuario built through the name constructor
        /// in the process.
        /// </summary>
        public static event BuildingUsuarioDelegate BuildingUsuario;

        public bool Equals(Usuario other) => this.CompararCon(other, t => Nombre == t.Nombre);

        /// <summary>
        /// Hashes by Nombre to agree with Equals, which compares names; a null Nombre, as left by
        /// the parameterless constructor, makes this throw.
        /// </summary>
        public override int GetHashCode() => Nombre.GetHashCode();

        public Usuario()
        {
        }
        public Usuario(string nombre)
        {
	        // Only null is rejected: "  admin " becomes "admin", and an all-space name becomes an
	        // empty string.
	        string nombreRecortado = nombre?.Trim();
            if (nombreRecortado is null)
            {
	            throw new ArgumentNullException(nameof(nombre));
            }
            // Nombre is set before the event fires, and handlers get the untrimmed original text
            // as their second argument.
            Nombre = nombreRecortado;
            //Permite abstraer al llamador
            BuildingUsuario?.Invoke(this, nombre);
        }
    }
}
