/*
 * Maps a row of CZAS33 linking one operation to one machine through OperacionId and MaquinaId,
 * with a note and a preparation time. It is the element type of the OperacionMaquina collections
 * on both Operacion and Maquina.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.IYD
{
    [System.ComponentModel.DataAnnotations.Schema.Table ( "dbo.CZAS33" )]
    [ClassInterface( ClassInterfaceType.None )]
    public class OperacionMaquina : BaseEntityCz, IEquatable<OperacionMaquina>, IEntidadImportable<OperacionMaquina>
    {
        [Column ( "n_operacio" )]
        [Browsable(false)]
        public int OperacionId { get; set; }

        [ForeignKey ( "OperacionId" )]
        public virtual Operacion Operacion { get; set; }

        [Column ( "n_maquina" )]
        [Browsable(false)]
        public int MaquinaId { get; set; }

        [ForeignKey ( "MaquinaId" )]
        public virtual Maquina Maquina { get; set; }

        [Column ( "observacio" )]
        [MaxLength ( 4000 )]
        [Required ( AllowEmptyStrings = true )]
        public string Observacion { get; set; }

        [Column ( "t_prepmaq" )]
        public decimal TiempoPreparacionMaquina { get; set; }

        /// <summary>
        /// Equality uses the inherited Id, not the operation-machine pair. Two rows for the same
        /// pair with different Ids are therefore unequal.
        /// </summary>
        public bool Equals(OperacionMaquina other)
        {
            return Id == other.Id;
        }

    }
}
