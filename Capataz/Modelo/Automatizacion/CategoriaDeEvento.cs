/*
 * Event categories; Ninguna is 0 and therefore the default value.
 */
namespace CAPATAZ.Modelo.Automatizacion
{
    public enum CategoriasDeEventos
    {
        Ninguna = 0,
        EventoDelUsuario,
        Asignacion,
        Mensaje,
        Alarma,
        Accion
    }
}
