namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Base de las entidades con clave Id.
    /// </summary>
    public abstract class BaseEF : EntidadImportable<BaseEF>
    {
        public virtual int Id { get; set; }
    }
}
