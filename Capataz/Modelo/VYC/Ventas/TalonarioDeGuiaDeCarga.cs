/*
 * Maps a talonario for GuiaDeCarga records to dbo.CZAV10. It holds a description, type codes, a
 * branch number, the enabled number range, the next number and a form name. Equality is decided by
 * Numero, not by the Id key.
 */
using CAPATAZ.Modelo.Base.EntityFramework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.VYC.Ventas
{
    [ClassInterface(ClassInterfaceType.None)]
    [Table(@"dbo.CZAV10")]
    public class TalonarioDeGuiaDeCarga : BaseEntityCzOld, System.IEquatable<TalonarioDeGuiaDeCarga>
    {
        #region Propiedades
        [Key]
        [Column(@"id_tal")]
        public int                  Id                          { get; set; }
        [Column(@"nro_tal")]
        public int                  Numero                      { get; set; }
        [Required]
        [Column(@"desc_tal")]
        [MaxLength(20)]
        public string               Descripcion                 { get; set; }
        /// <summary>
        /// Has no Column attribute, so by Entity Framework convention it maps to a column named
        /// Tipo, holding at most two characters.
        /// </summary>
        [Required]
        [StringLength(2)]
        public string               Tipo                        { get; set; }
        [Required]
        [Column(@"t_comp")]
        [StringLength(3)]
        public string               TipoComprobante             { get; set; }
        [Column(@"nro_sucu")]
        [Range(0, 32767)]
        public short                NumeroSucursal              { get; set; }
        /// <summary>
        /// This and the next two number columns are bounded below by zero and above by
        /// int.MaxValue, 2147483647.
        /// </summary>
        [Column(@"pr_nro_hab")]
        [Range(0, 2147483647)]
        public int                  PrimerNumeroHabilitado      { get; set; }
        [Column(@"ul_nro_hab")]
        [Range(0, 2147483647)]
        public int                  UltimoNumeroHabilitado      { get; set; }
        [Column(@"pr_nro_ut")]
        [Range(0, 2147483647)]
        public int                  ProximoNumero               { get; set; }
        /// <summary>
        /// Defaults to an empty string, so a new talonario starts with a non-null form name.
        /// </summary>
        [Required]
        [Column(@"formulario")]
        [MaxLength(15)]
        public string               Formulario                  { get; set; } = "";

        #endregion

        #region IEquatable
        /// <summary>
        /// Two talonarios with Numero 7 are equal even if their Id values differ.
        /// </summary>
        public bool Equals(TalonarioDeGuiaDeCarga other) => CompararCon(other, o => Numero == o.Numero);
        #endregion

    }
}
