/*
 * Maps a text entry belonging to a workflow to dbo.CZWF_TEXTOS: a short code, unlimited text and a
 * sort order. Identificador numbers Id, the WorkFlow reference and Codigo as 0, 1 and 2, while
 * Equals ignores Id and matches on workflow id plus code, so a code only has to be distinct within
 * one workflow.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.WF
{
    [ComVisible(false), Table("dbo.CZWF_TEXTOS")]
    public class TextoWf : BaseEntityCz, System.IEquatable<TextoWf>
    {
        #region Constructors

        #endregion Constructors

        #region Properties

        #region Others

        #endregion Others

        [ColumnaDb("id")]
        [AutoNumérico]
        [Identificador(0)]
        public override int Id { get; set; }

        /// <summary>
        /// Column("id_wf") is what Entity Framework maps; ColumnaDb carries the same marker value
        /// used on the other scalar foreign keys here, and the id_wf name is given to the WorkFlow
        /// navigation for the attribute mapper instead.
        /// </summary>
        [Column("id_wf"), ColumnaDb("_#_@_NoMapeableEnDB_@_#_"), ForeignKey(nameof(WorkFlow))]
        public int IdWorkFlow { get; set; }

        [Required, ColumnaDb("id_wf"), Identificador(1)]
        public virtual WorkFlowCz WorkFlow { get; set; }

        [Column("cod_texto"), Required, MaxLength(10), ColumnaDb("cod_texto"), Identificador(2)]
        public string Codigo { get; set; }

        [Column(TypeName = "varchar(MAX)"), Required, ColumnaDb("texto")]
        public string Texto { get; set; }

        [ColumnaDb("orden")] public int Orden { get; set; }

        #endregion Properties

        #region IEquatable Members

        public bool Equals(TextoWf other)
        {
            // On unsaved objects IdWorkFlow is 0 until set, so two new texts with the same code
            // and no workflow id satisfy the predicate.
            return CompararCon(other,
                o => IdWorkFlow == o.IdWorkFlow && Codigo == o.Codigo);
        }

        #endregion IEquatable Members
    }
}
