/*
 * Dated record of a license moving to a new software version; both the license and the version are
 * required.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo.Operaciones
{
    public class CambioDeVersion : OperacionBase
    {
        [Required]
        public virtual Licencia Licencia { get; set; }

        [Required]
        public virtual VersionSoft NuevaVersion { get; set; }
    }
}
