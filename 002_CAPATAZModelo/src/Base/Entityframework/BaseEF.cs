using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Base de las entidades con clave Id.
    /// </summary>
    public abstract class BaseEF : EntidadImportable<BaseEF>, IBaseEF
    {
        public virtual int Id { get; set; }

        [Timestamp, ColumnaDb("_#_@_NoMapeableEnDB_@_#_"), Browsable(false)]
        public byte[] TimeStamp { get; set; }
    }
}
