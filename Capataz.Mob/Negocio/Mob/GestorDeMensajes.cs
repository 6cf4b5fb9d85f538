using System;
using System.Collections.Generic;
using System.Globalization;

using Capataz.Modelo.Mob;

namespace Capataz.Negocio.Mob
{
  public class GestorDeMensajes : GestorClass<Mensaje>
  {
    #region Claves de los datos de un mensaje push

    public const string ClaveTitulo = "titulo";
    public const string ClaveCuerpo = "cuerpo";
    public const string ClaveEnviadoPor = "enviadoPor";
    /// <summary>Cuándo se envió, p. ej. 2021-08-01T10:30:00Z.</summary>
    public const string ClaveFecha = "fecha";
    /// <summary>Un nombre de TipoDeNotificacion: AlUsuario o AlDispositivo.</summary>
    public const string ClaveTipo = "tipo";
    #endregion Claves de los datos de un mensaje push

    /// <summary>
    /// Guarda el mensaje que traen los datos de un push y lo devuelve; null si los datos no son un mensaje
    /// (les falta el título o un tipo conocido).
    /// </summary>
    public Mensaje SaveAndGetMensajeFromPushMessage(IDictionary<string, string> data)
    {
      // Enum.IsDefined with a string checks exact, case-sensitive member names, so Enum.Parse
      // below cannot fail; "alusuario" or "0" is rejected.
      if (data == null || !data.TryGetValue(ClaveTitulo, out var titulo) || string.IsNullOrWhiteSpace(titulo) ||
          !data.TryGetValue(ClaveTipo, out var tipo) || !Enum.IsDefined(typeof(TipoDeNotificacion), tipo))
      {
        Log.Debug("Los datos del push no son un mensaje.");
        return null;
      }

      var mensaje = new Mensaje
      {
        Titulo = titulo,
        CuerpoMensaje = Valor(data, ClaveCuerpo),
        EnviadoPor = Valor(data, ClaveEnviadoPor),
        Tipo = (TipoDeNotificacion)Enum.Parse(typeof(TipoDeNotificacion), tipo)
      };
      // Parsed with the invariant culture; without DateTimeStyles, a value ending in Z comes back
      // converted to local time. A missing or unreadable date falls back to Recibido.
      mensaje.Fecha = DateTime.TryParse(Valor(data, ClaveFecha), CultureInfo.InvariantCulture, DateTimeStyles.None, out var fecha)
                    ? fecha : mensaje.Recibido;

      Guardar(mensaje);
      return mensaje;
    }

    /// <summary>
    /// A missing key gives null.
    /// </summary>
    private static string Valor(IDictionary<string, string> data, string clave)
    => data.TryGetValue(clave, out var valor) ? valor : null;
  }
}
