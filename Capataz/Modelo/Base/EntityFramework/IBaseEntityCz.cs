namespace CAPATAZ.Modelo.Base.EntityFramework
{
    /// <summary>
    /// Columnas comunes de las tablas de CAPATAZ.
    /// </summary>
    public interface IBaseEntityCz : IBaseCz, IBaseEF
    {
    }
}
