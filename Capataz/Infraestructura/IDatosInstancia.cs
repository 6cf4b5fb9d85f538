namespace CAPATAZ.Infraestructura
{
    /// <summary>
    /// IContextSource extends this, so every context source carries these values.
    /// </summary>
    public interface IDatosInstancia
    {
        /// <summary>
        /// Número de instancia del ejecutable.
        /// </summary>
        int NumInstancia { get; }

        string Name { get; }
    }
}
