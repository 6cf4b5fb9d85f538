/*
 * Client organization that owns licenses and has a short business-sector field of at most 30
 * characters.
 */
using Margarita.Modelo.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Margarita.Modelo
{
    public class Cliente : OrganizacionBase
    {
        public virtual ICollection<Licencia> Licencias { get; set; }

        [MaxLength(30)] 
        public string Rubro { get; set; } 
    }
}
