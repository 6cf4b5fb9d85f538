/*
 * Assigns a user name to a DepositoEx; both are required and form the two RotuloId label parts.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.Infraestructura;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class UsuarioDep: BaseEntityCz, IEquatable<UsuarioDep>
    {

        /// <summary>
        /// Basta con que haya un HasMany 1 -> Many en el otro extremo de la relación
        /// </summary>
        [Required,RotuloId(posicion: 1)]
        public virtual DepositoEx DepositoEx { get; set; }

        [Required,MaxLength(40), RotuloId(posicion: 2)]
        public string NombreUsuario { get; set; }

        /// <summary>
        /// Builds a new Usuario from NombreUsuario on every read, so each call returns a separate
        /// object.
        /// </summary>
        public Usuario Usuario => new Usuario(this.NombreUsuario);

        /// <summary>
        /// Calls DepositoEx.Equals on this instance, so DepositoEx must be loaded before comparing.
        /// </summary>
        public bool Equals(UsuarioDep other) => CompararCon(other, o =>
            NombreUsuario == o.NombreUsuario && DepositoEx.Equals(o.DepositoEx) );
    }
}
