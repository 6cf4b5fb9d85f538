namespace CAPATAZ.Modelo.EventosDelUsuario
{
    /// <summary>
    /// Un evento registrado por el usuario.
    /// </summary>
    public class EventoRegistrado
    {
    }
}
