namespace CAPATAZ.Modelo.IYD
{
    /// <summary>
    /// La forma de un artículo.
    /// </summary>
    public class Forma
    {
    }
}
