/*
 * Entity for one value rule of an AdaptadorDeEntidad, reached through the IdSet foreign key. It
 * names a target class and property, an Orden, an execution moment, a language and a script stored
 * as varchar(MAX).
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.DAQ
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ReglaDeValor : BaseEntityCz
    {
        [Required]
        [Browsable(false)]
        [ForeignKey(nameof(Adaptador))]
        public int IdSet { get; set; }

        [RotuloId(1)]
        public virtual AdaptadorDeEntidad Adaptador { get; set; }
        public int Orden { get; set; }

        [MaxLength(40)]
        public string NombreClase { get; set; }

        [Required]
        [MaxLength(40)]
        [RotuloId(2)]
        public string NombrePropiedad { get; set; }

        [SqlDefault(130)]
        public MomentosDeEjecucion Momento { get; set; }
        public Lenguaje Lenguaje { get; set; }

        [Column(TypeName = "varchar(MAX)")]
        public string Script { get; set; }

        /// <summary>
        /// EsValor is true only for CSharp rules whose Script has non-whitespace text; it has no
        /// setter and is recomputed on each read.
        /// </summary>
        public bool EsValor => Lenguaje == Lenguaje.CSharp && !string.IsNullOrWhiteSpace(Script);
    }
}
