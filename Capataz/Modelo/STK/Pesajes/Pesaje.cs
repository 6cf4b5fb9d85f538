namespace CAPATAZ.Modelo.STK.Pesajes
{
    /// <summary>
    /// El pesaje al que pertenecen las pesadas.
    /// </summary>
    public class Pesaje
    {
    }
}
