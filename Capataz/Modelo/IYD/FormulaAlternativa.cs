namespace CAPATAZ.Modelo.IYD
{
    /// <summary>
    /// Una fórmula alternativa de un artículo.
    /// </summary>
    public class FormulaAlternativa
    {
    }
}
