/*
 * Maps an operation row of CZAS07 with its name, notes, a productive flag and two project flags.
 * OperacionMaquina is the inverse side of the operation-machine link rows. Equality compares Id
 * only.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Attributes.Enums;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.IYD
{
    [System.ComponentModel.DataAnnotations.Schema.Table ( "dbo.CZAS07" )]
    [ClassInterface( ClassInterfaceType.None )]
    public class Operacion : BaseEntityCz, IEquatable<Operacion>, IEntidadImportable<Operacion>
    {
        [Key]
        [Column ( "n_operacio" )]
        public override int Id { get; set; }

        [Column ( "nom_operac" )]
        [StringLength ( 30 )]
        [Required]
        [RotuloId(1)]
        public virtual string Nombre { get; set; }

        /// <summary>
        /// With AllowEmptyStrings set, an empty string passes validation but null does not.
        /// </summary>
        [Column ( "observacio" )]
        [MaxLength ( 4000 )]
        [Required ( AllowEmptyStrings = true )]
        public string Observacion { get; set; }

        [Column ( "productiva" )]
        public virtual bool Productiva { get; set; }

        /// <summary>
        /// These two flags are stored as bit columns and have no logic here.
        /// </summary>
        [Column ( "rend_proy" )]
        public bool RendimientoProyecto { get; set; }

        [Column ( "terc_proy" )]
        public bool CostoHoraDeTerceroProyecto { get; set; }

        /// <summary>
        /// Gets the FK-CONST-OPERACIO-MAQUINA (inverse navigation
        /// property) of Operacion.Id.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<OperacionMaquina> OperacionMaquina { get; set; }

        /// <summary>
        /// Only the inherited Id is compared, so fields such as Nombre play no part in equality.
        /// </summary>
        public bool Equals(Operacion other)
        {
            return Id == other.Id;
        }
    }
}
