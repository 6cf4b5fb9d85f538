/*
 * Stores a received push message as a SQLite row: whether it was read, who sent it, and whether it
 * was aimed at the device or the user. The constructor stamps Recibido with local time.
 */
using SQLite;
using System;

namespace Capataz.Modelo.Mob
{
    public enum TipoDeNotificacion
    {
        AlDispositivo = 0,
        AlUsuario,
    }

    public class Mensaje : PocoClass, IHasId
    {
        public Mensaje()
        {
            Recibido = DateTime.Now;
        }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Titulo { get; set; }

        public DateTime Fecha { get; set; }

        public DateTime Recibido { get; set; }

        public string CuerpoMensaje { get; set; }

        public bool Leido { get; set; }

        public string EnviadoPor { get; set; }

        public TipoDeNotificacion Tipo { get; set; }
    }

}
