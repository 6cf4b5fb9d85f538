using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.WF
{
    /// <summary>
    /// A priority level that belongs to one workflow. Its natural key is the workflow plus Codigo,
    /// which are Identificador 1 and 2. Equals uses exactly that key and ignores Id, so two rows
    /// with different Ids but the same workflow and code are equal. Codigo is compared
    /// case-sensitively. Column id_wf is mapped twice: Entity Framework uses IdWorkFlow, while the
    /// ColumnaDb mapper uses the WorkFlow reference. Keep the two in agreement, since Equals reads
    /// only IdWorkFlow.
    /// </summary>
    [ComVisible(false)]
    [Table("dbo.CZWF_PRIORIDADES")]
    public class PrioridadWf : BaseEntityCz, IEquatable<PrioridadWf>
    {
        #region Propiedades

        /// <summary>
        /// Identificador único para Entity Framework.
        /// </summary>
        [ColumnaDb("id")]
        [AutoNumérico]
        [Identificador(0)]
        public override int Id { get; set; }
        

        #region  Relación foránea con WorkFlow

        /// <summary>
        /// Id del WorkFlow de las prioridades
        /// </summary>
        [Column("id_wf")]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [ForeignKey("WorkFlow")]
        public int IdWorkFlow { get; set; }

        /// <summary>
        /// Prioridad pertenece a este WorkFlow
        /// </summary>
        [Required]
        [ColumnaDb("id_wf")]
        [Identificador(1)]
        public virtual WorkFlowCz WorkFlow { get; set; }
        #endregion


        /// <summary>
        /// Código de prioridad
        /// </summary>
        [Column("cod_priori")]
        [MaxLength(10)]
        [Required]
        [ColumnaDb("cod_priori")]
        [Identificador(2)]
        public string Codigo { get; set; }

        /// <summary>
        /// Descripción de la prioridad
        /// </summary>
        [Column("desc_prior")]
        [MaxLength(60)]
        [Required]
        [ColumnaDb("desc_prior")]
        public string Descripcion { get; set; }

        /// <summary>
        /// Nivel de prioridad de las actividades.
        /// </summary>
        [ColumnaDb("orden")]
        public int Orden { get; set; }

        #endregion

        #region Comparación

        /// <summary>
        /// Compara dos <see cref="PrioridadWf"/> para saber si son iguales.
        /// </summary>
        public bool Equals(PrioridadWf other) => EntidadPOCO.CompararCon(other, o => IdWorkFlow == o.IdWorkFlow && Codigo == o.Codigo);
        #endregion

    }
}
