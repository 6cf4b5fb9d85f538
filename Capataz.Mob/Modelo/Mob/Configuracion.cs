/*
 * SQLite table row holding an auto-numbered id and a notification count.
 */
using SQLite;

namespace Capataz.Modelo.Mob
{

    public class Configuracion : PocoClass, IHasId
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int CantidadNotificaciones { get; set; }

    }

}
