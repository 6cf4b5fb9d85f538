/*
 * Maps a user's membership in a workflow to dbo.CZWF_USUARIOS, with flags for access and
 * configuration. As in UsuarioEventoWf, the stored user name lives in the Usuario instance and
 * NombreUsuario only passes it through. Equals ignores Id and matches on the workflow, compared
 * through Comunes.SonIguales, and on the user.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Modelo.WF
{
    [ComVisible(false), Table("dbo.CZWF_USUARIOS")]
    public class UsuarioWf : BaseEntityCz, IEquatable<UsuarioWf>
    {
        #region Constructors

        #endregion Constructors

        #region Properties

        #region Others

        #endregion Others

        [AutoNumérico]
        [Identificador(0)]
        public override int Id { get; set; }

        [Column("id_wf"), ForeignKey(nameof(WorkFlow))]
        public int IdWorkFlow { get; set; }

        [Required]
        [Identificador(1)]
        public virtual WorkFlowCz WorkFlow { get; set; }

        /// <summary>
        /// Entity Framework reads and writes the usuario column through these accessors, so Usuario
        /// must be non-null whenever the row is loaded or saved.
        /// </summary>
        [Column("usuario"), Required, MaxLength(40)]
        public string NombreUsuario
        {
            get => Usuario.Nombre;
            set => Usuario.Nombre = value;
        }

        [Column("acceso")]
        public bool Accede { get; set; }

        /// <summary>
        /// No Column attribute, so Entity Framework maps it to a column named after the property.
        /// </summary>
        public bool Configura { get; set; }

        [Identificador(2)]
        public Usuario Usuario { get; set; } = new Usuario();
        #endregion Properties

        #region IEquatable Members

        public bool Equals(UsuarioWf other)
        {
            // this.Usuario.Equals requires this side's Usuario to be non-null; the other side's
            // Usuario is passed in as an argument.
            return CompararCon(other, o => Comunes.SonIguales(this.WorkFlow, o.WorkFlow) &&
                   this.Usuario.Equals(o.Usuario));
        }

        #endregion IEquatable Members
    }
}
