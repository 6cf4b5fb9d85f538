/*
 * Maps a workflow type to dbo.CZWF_TIPOS with a short code, a required description and a sort
 * order, and mirrors TextoWf in how it links to its WorkFlowCz. Equals matches on IdWorkFlow and
 * Codigo only, so the same code under two workflows is two different types.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.WF
{
    [ComVisible(false), Table("dbo.CZWF_TIPOS")]
    public class TipoWf : BaseEntityCz, System.IEquatable<TipoWf>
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
        /// Entity Framework fills this from id_wf through the ForeignKey link to WorkFlow; the
        /// marker in ColumnaDb sends the attribute mapper to the navigation below for that column.
        /// </summary>
        [Column("id_wf"), ColumnaDb("_#_@_NoMapeableEnDB_@_#_"), ForeignKey(nameof(WorkFlow))]
        public int IdWorkFlow { get; set; }

        [Required, ColumnaDb("id_wf"), Identificador(1)]
        public virtual WorkFlowCz WorkFlow { get; set; }

        [Column("cod_tipo"), Required, MaxLength(10), ColumnaDb("cod_tipo"), Identificador(2)]
        public string Codigo { get; set; }


        [Column("desc_tipo"), Required, MaxLength(60), ColumnaDb("desc_tipo")]
        public string Descripcion { get; set; }

        /// <summary>
        /// A plain int with no nullable form, so an unset order is 0.
        /// </summary>
        [ColumnaDb("orden")] public int Orden { get; set; }

        #endregion Properties

        #region IEquatable Members

        public bool Equals(TipoWf other)
        {
            // Id is not part of the predicate; two rows with different Ids but the same workflow
            // and code meet it.
            return CompararCon(other,
                o => IdWorkFlow == o.IdWorkFlow && Codigo == o.Codigo);
        }

        #endregion IEquatable Members
    }
}
