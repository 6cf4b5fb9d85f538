namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Base de las entidades de las tablas de CAPATAZ anteriores a Entity Framework: cada una declara su clave.
    /// </summary>
    public abstract class BaseEntityCzOld : EntidadImportable<BaseEntityCzOld>
    {
    }
}
