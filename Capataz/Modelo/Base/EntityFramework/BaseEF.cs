/*
 * Base for entities keyed by an integer Id. [Timestamp] makes TimeStamp the row version that
 * Entity Framework checks for optimistic concurrency, and Browsable(false) hides it from property
 * grids.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;

namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Base de las entidades con clave Id.
    /// </summary>
    public abstract class BaseEF : EntidadImportable<BaseEF>, IBaseEF
    {
        public virtual int Id { get; set; }

        [Timestamp, ColumnaDb(HasData.NoMapearEnDb), Browsable(false)]
        public byte[] TimeStamp { get; set; }
    }
}
