/*
 * Process record mapped to table dbo.CZPROCESOS_CZ through data annotations; id, code and name are
 * persisted, while menu, module and flex defaults are NotMapped and live only in memory.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura.Modelo;

namespace CAPATAZ.Modelo.Infraestructura
{
	[Table("dbo.CZPROCESOS_CZ")]
    [ComVisible(false)]
    public class ProcesoCz : ModeloBase, IEquatable<ProcesoCz>
	{
	    [Key][Column("id_proc")] public int Id { get; set; }

        [Required]
        [Column("cod_proc")]
        [MaxLength(8)]
        [RotuloId]
        public string Codigo { get; set; }

        [Required]
        [Column("nom_proc")]
        [MaxLength(250)]
        public string Nombre { get; set; }
        /// <summary>
        /// Built from the first two characters of Codigo: "AB123" gives "CAPAB.EXE"; a
        /// one-character code is used whole, and a null code yields "CAP.EXE" because Left returns
        /// null.
        /// </summary>
        public string Ejecutable => "CAP" + Codigo.Left(2) + ".EXE";
        [NotMapped] public int IdMenu { get; set; }
        [NotMapped] public ModulosCz ModuloCz { get; set; }
        [NotMapped] public SeccionesDelMenu SeccionDelMenu { get; set; }
        [NotMapped] public bool EsFlexElegible { get; set; }
        [NotMapped] public bool DefaultFlex10 { get; set; }
        [NotMapped] public bool DefaultFlex20 { get; set; }
        [NotMapped] public bool DefaultFlex30 { get; set; }
        public override string ToString() => Codigo + "-" + Nombre;
        /// <summary>
        /// Identity is Codigo alone, compared case-sensitively; Id and Nombre play no part.
        /// </summary>
        public bool Equals(ProcesoCz other) => Codigo == other?.Codigo;
	}
}
