/*
 * Declares a modification author and date, mapped by data annotations to the columns autor_um and
 * fecha_um; the author is required and limited to 40 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.Base
{
    public interface IHasModifData
    {
        [Column("autor_um")]
        [MaxLength(40), Required]
        string NombreUsuarioModif { get; set; }
        [Column("fecha_um")]
        DateTime FechaModif { get; set; }
    }
}
