namespace CAPATAZ.Modelo.IYD.Proyectos
{
    /// <summary>
    /// Nada is 0, so the default is to calculate no advances.
    /// </summary>
    public enum ModoCalculoAnticipos
    {
        Nada = 0,
        Proporcional,
        Todo
    }
}
