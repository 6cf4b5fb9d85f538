namespace CAPATAZ.Infraestructura
{
    /// <summary>
    /// La base de datos del Diccionario de Tango.
    /// </summary>
    public interface IDiccionario : IBaseDeDatos
    {
    }
}
