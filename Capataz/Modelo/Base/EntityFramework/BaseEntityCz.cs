using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Base de las entidades de las tablas de CAPATAZ.
    /// </summary>
    public abstract class BaseEntityCz : BaseEF
    {
        /// <summary>
        /// Mapped to column "filler2" and hidden from property grids.
        /// </summary>
        [Column("filler2")]
        [Browsable(false)]
        public decimal FillerDecimal { get; set; }
    }
}
