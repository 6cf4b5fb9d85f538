/*
 * Keeps each stored key/user pair (LlaveUsuario) registered with an Azure Notification Hub for
 * this device's push token, using one static hub client. When the device reports a new token,
 * every stored pair is re-registered: the code looks up a valid registration for the token,
 * deletes and recreates it when it is missing or stale, and retries every 3 s until a shared
 * static attempt counter reaches 10. Successful registrations and deletions are reported through
 * events, and the subscriber persists the changed LlaveUsuario. RegsiterToken is a separate path
 * that caches one registration id per token in a static dictionary and attaches fixed tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using CAPATAZ;
using CAPATAZ.Modelo.Mobile;

using Capataz.Datos.Mob;
using Capataz.Modelo.Mob;

using log4net;

using Microsoft.Azure.NotificationHubs;

using Xamarin.Essentials;

using static CAPATAZ.Modelo.Mobile.AzureHelper;

using static Capataz.Negocio.Mob.Tools;

namespace Capataz.Negocio.Mob
{
  public class AzureHub<T> where T : RegistrationDescription
  {
    #region Miembros estáticos

    /// <summary>
    /// Static, so a single hub client is shared by every AzureHub instance of the same closed
    /// generic type.
    /// </summary>
    private static readonly NotificationHubClient azuNotHub =
    NotificationHubClient.CreateClientFromConnectionString(
      "Endpoint=sb://notifications-ns.servicebus.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<SHARED_ACCESS_KEY>",
      "<NOTIFICATION_HUB_NAME>");

    /// <summary>
    /// Holds the registration id cached by RegsiterToken under one key; it is static, so the cache
    /// lives for the whole process and outlives instances.
    /// </summary>
    private static readonly Dictionary<string, object> settings = new Dictionary<string, object>();

    /// <summary>
    /// Counts attempts within one registration run; it is reset by
    /// RegistrarLlaveUsuarioConTokenAsync and is shared by all instances of the same T.
    /// </summary>
    private static int intentosEjecutados = 0;

    private const int maxRegistraciones = 10;

    /// <summary>
    /// Uses the open generic type, so every closed AzureHub&lt;T&gt; logs under the same logger.
    /// </summary>
    private static readonly ILog Log = LogManager.GetLogger(typeof(AzureHub<>));

    #endregion Miembros estáticos

    #region Constructor

    public AzureHub(IDeviceManager deviceManager)
    {
      DeviceManager = deviceManager;
      // Resolves the platform from T here, so a T with no mapping throws during construction
      // rather than at the first registration.
      NotificationPlatform = GenNotificationPlatform(typeof(T));
      InstallationListener = App.Container.Resolve<IInstallationListenerEvents>();
      // From here on, each new device token triggers a re-registration of all stored pairs.
      InstallationListener.AlRegistrarDispositivo += FcmService_AlRegistrarDispositivo;
    }
    #endregion Constructor

    #region Propiedades

    public IDeviceManager DeviceManager { get; }
    public IInstallationListenerEvents InstallationListener { get; }
    public NotificationPlatform NotificationPlatform { get; }
    #endregion Propiedades

    #region Eventos

    public event EventHandler<LlaveUsuario> CuandoDesregistradoLlaveUsuario;

    public event EventHandler<LlaveUsuario> CuandoRegistradoLlaveUsuario;

    #endregion Eventos

    #region Métodos privados

    //********** AGREGA REGISTRACION
    private async Task<RegistrationDescription> AgregaRegistracionAsync(string pnsToken, LlaveUsuario llaveUsu)
    {
      // A blank token or no connection returns null without calling the hub, the same result as a
      // failed call.
      if (!string.IsNullOrWhiteSpace(pnsToken) && HayInternet())
      {
        try
        {
          var tipoReg = await GenRegistration(llaveUsu, pnsToken).ConfigureAwait(false);
          Log.Debug($"### Registrando Azure... PSN={pnsToken}");

          var reg =
          await azuNotHub.CreateOrUpdateRegistrationAsync(tipoReg).ConfigureAwait(false);

          // Copies the hub's answer (state tag, handle, id, expiry) into the pair before the event
          // fires, so subscribers see the saved values.
          CompletaLlaveUsuario(llaveUsu, reg);

          CuandoRegistradoLlaveUsuario?.Invoke(this, llaveUsu);

          return reg;
        }
        catch (Exception e)
        {
          // Any exception is logged and swallowed; the caller sees only null and decides whether
          // to retry.
          Log.Error($"@@@ Falló Registro Azure: {e}");
        }
      }
      return null;
    }

    private static void CompletaLlaveUsuario(LlaveUsuario lu, RegistrationDescription reg)
    {
      if (reg == null) { return; }

      // A missing expiry is stored as DateTime.MinValue.
      lu.Estado = reg.Tags.GetEstadoFromTags();
      lu.PnsToken = reg.PnsHandle;
      lu.AzureRegId = reg.RegistrationId;
      lu.FechaExpiracion = reg.ExpirationTime ?? DateTime.MinValue;
    }

    //********** ELIMINA REGISTRACION
    private static async Task<bool> EliminaRegistracionAsync(string pnsToken)
    {
      if (!string.IsNullOrWhiteSpace(pnsToken) && HayInternet())
      {
        try
        {
          Log.Debug($"##### Desregistrando Azure...\r\nPnsToken: {pnsToken}");
          await azuNotHub.DeleteRegistrationsByChannelAsync(pnsToken)
          .ConfigureAwait(false);
          Log.Info($"#####   *** DESREGISTRADO ***\r\nPnsToken: {pnsToken}");
          return true;
        }
        catch (Exception ex)
        {
          Log.Error($"@@@ ERROR={ex}");
        }
      }
      // Returns true after a successful delete or when the token is blank, since there is nothing
      // to delete; returns false when offline or when the delete throws.
      return string.IsNullOrWhiteSpace(pnsToken);
    }

    private static bool EsRegistracionValida(LlaveUsuario lu, RegistrationDescription reg)
    {
      // Accepts a registration only when its tags carry this pair's key and user and its expiry is
      // set and later than now (UTC).
      if (reg == null) { return false; }

      var zLlave = reg.Tags.GetLlaveFromTags();
      var zUsuario = reg.Tags.GetUsuarioFromTags();

      if (zLlave == lu.Llave && zUsuario == lu.Usuario)
      {
        return (reg.ExpirationTime is DateTime regTime && regTime > DateTime.UtcNow);
      }
      else if (string.IsNullOrWhiteSpace(lu.Llave) && string.IsNullOrWhiteSpace(lu.Usuario))
      {
        lu.Llave = zLlave;
        lu.Usuario = zUsuario;
        return (reg.ExpirationTime is DateTime regTime2 && regTime2 > DateTime.UtcNow);
      }
      return false;
    }

    //*** EVENTO ALREGISTRARDISPOSITIVO
    private async void FcmService_AlRegistrarDispositivo(object sender, string pnsToken)
    {
      // Semántica de Notificación de "** Token para Dispositivo Nuevo **"
      // Actualiza Registraciones de Superv. y usuarios cfg para Dispositivos
      foreach (var lu in CrudClass<LlaveUsuario>.SelectAll().ToList())
        await RegistrarLlaveUsuarioConTokenAsync(lu, pnsToken).ConfigureAwait(false);
    }

    //*** GENERADOR DE NOTIFICATION PLATFORM
    private static NotificationPlatform GenNotificationPlatform(Type type)
    {
      // Adm and Baidu map to a platform here, but GenRegistration has no builder for them and
      // throws later.
      if (type == typeof(AdmRegistrationDescription)) return NotificationPlatform.Adm;
      if (type == typeof(AppleRegistrationDescription)) return NotificationPlatform.Apns;
      if (type == typeof(BaiduRegistrationDescription)) return NotificationPlatform.Baidu;
      if (type == typeof(MpnsRegistrationDescription)) return NotificationPlatform.Mpns;
      if (type == typeof(FcmRegistrationDescription)) return NotificationPlatform.Fcm;
      if (type == typeof(WindowsRegistrationDescription)) return NotificationPlatform.Wns;
      throw new PlatformNotSupportedException($"{typeof(T).Name} No soportada!");
    }

    //*** GEN TAGS
    private async Task<T> GenRegistration(LlaveUsuario llaveUsu,
                                          string pnsToken)
    {
      var tags = GenTags(llaveUsu);

      // Logs the five tags: key, user, device description, state and device Guid.
      Log.Info($"### GenRegistration Azure... Llave={llaveUsu.Llave} Usuario={llaveUsu.Usuario} Tags={string.Join(",", tags)}");

      RegistrationDescription reg;
      if (NotificationPlatform == NotificationPlatform.Apns)
      {
        reg = new AppleRegistrationDescription(pnsToken, tags);
      }
      else if (NotificationPlatform == NotificationPlatform.Fcm)
      {
        reg = new FcmRegistrationDescription(pnsToken, tags);
      }
      else if (NotificationPlatform == NotificationPlatform.Mpns)
      {
        reg = new MpnsRegistrationDescription(pnsToken, tags);
      }
      else if (NotificationPlatform == NotificationPlatform.Wns)
      {
        reg = new WindowsRegistrationDescription(pnsToken, tags);
      }
      else
      {
        // Adm and Baidu reach this branch, so they fail here even though the constructor accepted
        // them.
        throw new PlatformNotSupportedException($"{typeof(T).Name} No soportada!");
      }
      // Asks the hub for a new registration id, so CreateOrUpdateRegistrationAsync always gets a
      // registration with an id.
      reg.RegistrationId = await azuNotHub.CreateRegistrationIdAsync().ConfigureAwait(false);

      // The cast holds because the platform was derived from T: for T =
      // FcmRegistrationDescription, Fcm builds an FcmRegistrationDescription.
      return (T)reg;
    }

    //***
    private string[] GenTags(LlaveUsuario llaveUsu)
    {
      // New tags mark the account Pendiente; only the one hard-coded user/key pair below gets
      // Verificada.
      var etd = EstadosCuentasMobile.Pendiente;

      // Calls ToUpper on Usuario and Llave, so both must be non-null.
      if (llaveUsu.Usuario.ToUpper() == "GOOGLEPLAY" && llaveUsu.Llave.ToUpper() == "100G-00613")
      {
        etd = EstadosCuentasMobile.Verificada;
      }

      return new string[]
      {
        PrefixRegistrationTag[RegistrationTags.NroLlave] + llaveUsu.Llave.ToUpper(),
        PrefixRegistrationTag[RegistrationTags.NomUsuario] + llaveUsu.Usuario.ToUpper(),
        PrefixRegistrationTag[RegistrationTags.MarcaModelo] + DeviceManager.MobileDevice.Description,
        PrefixRegistrationTag[RegistrationTags.Estado] + etd.GetDescription(),
        PrefixRegistrationTag[RegistrationTags.Guid] + DeviceManager.MobileDevice.Guid
      };
    }

    #region Propios de Registración

    //***
    private static async Task<RegistrationDescription> GetRegistracionLlaveUsuarioAsync(LlaveUsuario llaveUsu)
    {
      // When a token exists, starts from an Fcm placeholder carrying only the token (whatever T
      // is); a valid registration from the hub replaces it.
      RegistrationDescription miRegis = HasPnsToken(llaveUsu) ? new FcmRegistrationDescription(llaveUsu.PnsToken) : null;
      Log.Debug($"### Obteniendo Registraciones AZURE\r\npnsToken: {llaveUsu.PnsToken}");
      if (HasPnsToken(llaveUsu))
      {
        if (HayInternet())
        {
          try
          {
            var azur = await GetRegistrationAsync(llaveUsu).ConfigureAwait(false);

            if (azur != null)
            {
              miRegis = azur;
            }
          }
          catch (Exception ex)
          {
            // On error the placeholder is returned, and RegistrarAsync checks its RegistrationId
            // to decide whether to register.
            Log.Error($"@@@ ERROR={ex}");
          }
        }
        else
        {
          Log.Debug("### Sin Conexión a Internet!");
        }
      }
      else
      {
        Log.Debug("### PnsToken Nulo ó Vacío!");
      }

      return miRegis;
    }

    //***
    private static async Task<RegistrationDescription> GetRegistrationAsync(LlaveUsuario llaveUsu)
    {
      // Reads at most 20 registrations for the token.
      var list =
      await azuNotHub.GetRegistrationsByChannelAsync(llaveUsu.PnsToken, 20).ConfigureAwait(false);

      Log.Info($"########### {list.Count()} Registraciones AZURE\r\npnsToken: {llaveUsu.PnsToken}");
      foreach (var r in list)
      {
        Log.Debug($"Llave={r.Tags.GetLlaveFromTags()} Usuario={r.Tags.GetUsuarioFromTags()}" +
                  $"  Tags={string.Join(",", r.Tags)} " +
                  $"  Vence={r.ExpirationTime} " +
                  $"  RegID={r.RegistrationId}"
                 );
      }

      // Takes the first registration that passes EsRegistracionValida; a null result leaves the
      // pair untouched, because CompletaLlaveUsuario returns early on null.
      var regis = list.FirstOrDefault(r => EsRegistracionValida(llaveUsu, r));

      CompletaLlaveUsuario(llaveUsu, regis);

      return regis;
    }

    //***
    private static bool HasPnsToken(LlaveUsuario llaveUsu)
    => !string.IsNullOrWhiteSpace(llaveUsu.PnsToken);

    //***
    private async Task RegistrarAsync(string pnsToken, LlaveUsuario llaveUsu)
    {
      // A blank token does nothing: no attempt is counted and nothing is retried.
      if (!string.IsNullOrWhiteSpace(pnsToken))
      {
        intentosEjecutados++;
        Log.Debug($"##### Registración " +
                  $"{intentosEjecutados}/{maxRegistraciones} " +
                  $"para Id={llaveUsu.Id} Llave={llaveUsu.Llave}, " +
                  $"Usu={llaveUsu.Usuario} ####");

        var regis = await GetRegistracionLlaveUsuarioAsync(llaveUsu).ConfigureAwait(false);

        // Re-registers when nothing valid was found, when the result has no id, or when it belongs
        // to another token handle.
        if (regis == null ||
            regis.RegistrationId == null ||
            regis.PnsHandle != pnsToken)
        {
          // A stale registration that has an id is deleted by its own handle before the new one is
          // created.
          if (regis?.RegistrationId != null)
            await EliminaRegistracionAsync(regis.PnsHandle).ConfigureAwait(false);

          regis = await AgregaRegistracionAsync(pnsToken, llaveUsu).ConfigureAwait(false);
        }

        // Still no id means the add failed (returned null), so another attempt is scheduled.
        if (regis == null || regis.RegistrationId == null)
        {
          await ReintentarAsync(pnsToken, llaveUsu).ConfigureAwait(false);
        }
      }
    }

    //***
    private async Task ReintentarAsync(string pnsToken, LlaveUsuario llaveUsu)
    {
      // Attempts are numbered from 1 and checked after each failure: after the 10th failure, 10 <
      // 10 is false, so there are at most 10 attempts, 3 s apart.
      if (intentosEjecutados < maxRegistraciones)
      {
        Log.Debug($"@@@@ Falló Registración {intentosEjecutados}/{maxRegistraciones}, " +
                            $"se reintentará en {1000 * 3}ms");
        await Task.Delay(1000 * 3).ConfigureAwait(false);
        // Retries through recursion, so each retry adds an await level until it succeeds or runs
        // out of attempts.
        await RegistrarAsync(pnsToken, llaveUsu).ConfigureAwait(false);
      }
      else
      {
        Log.Warn($"@@@@ Falló Registración en {maxRegistraciones} INTENTOS AGOTADOS!!!");
      }
    }
    #endregion Propios de Registración

    #endregion Métodos privados

    #region Métodos públicos

    public async Task EliminarRegistroAsync(LlaveUsuario llaveUsu)
    {
      // A failed or offline delete leaves the pair unchanged and raises nothing; a blank token
      // counts as deleted.
      if (!await EliminaRegistracionAsync(llaveUsu.PnsToken).ConfigureAwait(false)) { return; }
      llaveUsu.AzureRegId = null;
      // The manager that subscribes to this event deletes the local record.
      CuandoDesregistradoLlaveUsuario?.Invoke(this, llaveUsu);
    }

    //***
    public async Task<string> GetRegistracionIdLlaveUsuarioAsync(LlaveUsuario llaveUsu)
    {
      var regis = await GetRegistracionLlaveUsuarioAsync(llaveUsu).ConfigureAwait(false);

      // Returns null when no registration comes back.
      return regis?.RegistrationId;
    }

    //***
    public async Task RegistrarLlaveUsuarioConTokenAsync(LlaveUsuario llaveUsuario, string pnsToken)
    {
      // Each public call gets a fresh budget of 10 attempts.
      intentosEjecutados = 0;
      await RegistrarAsync(pnsToken, llaveUsuario).ConfigureAwait(false);
    }

    public async Task RegsiterToken(string pnsToken)
    {
      string registrationId;

      // Only the first call does the lookup; after that the cached id is reused until a failed
      // update removes it.
      if (!settings.ContainsKey("__NHRegistrationId"))
      {
        // Make sure there are no existing registrations for this push handle (used for iOS and Android)
        var registrations =
          await azuNotHub.GetRegistrationsByChannelAsync(pnsToken, 100)
          .ConfigureAwait(false);

        string newRegistrationId = null;

        // Keeps the id of the first registration for the token (at most 100 read) and deletes
        // every other one.
        foreach (var registration in registrations)
        {
          if (newRegistrationId == null)
          {
            newRegistrationId = registration.RegistrationId;
          }
          else
          {
            await azuNotHub.DeleteRegistrationAsync(registration)
            .ConfigureAwait(false);
          }
        }

        // No registration exists for the token, so the hub issues a new id.
        newRegistrationId ??=
          await azuNotHub.CreateRegistrationIdAsync()
          .ConfigureAwait(false);

        settings.Add("__NHRegistrationId", newRegistrationId);
      }

      registrationId = (string)settings["__NHRegistrationId"];
      var registration2 =
        new FcmRegistrationDescription(pnsToken)
        {
          RegistrationId = registrationId,
          Tags = new HashSet<string> { "T1", "Tag2" }
        };
      try
      {
        await azuNotHub
        .CreateOrUpdateRegistrationAsync(registration2)
        .ConfigureAwait(false);
      }
      catch (Exception)
      {
        // Drops the cached id so the next call looks it up again, then rethrows.
        settings.Remove("__NHRegistrationId");
        throw;
      }
    }

    #endregion Métodos públicos
  }
}
