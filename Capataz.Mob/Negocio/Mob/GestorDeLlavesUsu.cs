/*
 * Manages the stored key/user pairs and keeps them in step with Azure by persisting them when
 * AzureHub raises its registration events. Update, delete and save each raise
 * CuandoLlaveUsuarioActualizado after storing. HidrataFromAzureAsync refreshes one pair from the
 * hub and saves it only when a tracked field changed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using CAPATAZ.Modelo.Mobile;

using Capataz.Modelo.Mob;

using Microsoft.Azure.NotificationHubs;

namespace Capataz.Negocio.Mob
{
  public class GestorDeLlavesUsu : GestorClass<LlaveUsuario>
  {
    #region Propiedades

    public AzureHub<FcmRegistrationDescription> AzureHub { get; }
    #endregion Propiedades

    #region Constructor

    public GestorDeLlavesUsu(AzureHub<FcmRegistrationDescription> azureHub)
    {
      AzureHub = azureHub;
      // Registration results are saved through Actualizar, and deregistrations remove the local
      // record.
      AzureHub.CuandoRegistradoLlaveUsuario += AzureHub_CuandoRegistradoLlaveUsuario;
      AzureHub.CuandoDesregistradoLlaveUsuario += AzureHub_CuandoDesregistradoLlaveUsuario;
    }
    #endregion Constructor

    #region Eventos

    public event EventHandler<LlaveUsuario> CuandoLlaveUsuarioActualizado;

    #endregion Eventos

    #region Eventos AzureHub

    //*** EVENTO DESREGISTRAR EN AZURE
    private void AzureHub_CuandoDesregistradoLlaveUsuario(object sender, LlaveUsuario lu)
    {
      // Eliminar raises CuandoLlaveUsuarioActualizado as well.
      this.Eliminar(lu);
      Log.Debug($"Llave={lu.Llave} Usuario={lu.Usuario}: Eliminada!");
    }

    //*** EVENTO REGISTRAR EN AZURE
    private void AzureHub_CuandoRegistradoLlaveUsuario(object sender, LlaveUsuario e)
    {
      this.Actualizar(e);
    }
    #endregion Eventos AzureHub

    #region Métodos públicos

    //*** ACTUALIZAR
    public override void Actualizar(LlaveUsuario data)
    {
      base.Actualizar(data);
      CuandoLlaveUsuarioActualizado?.Invoke(this, data);
    }

    /// <summary>
    /// Deregisters pairs one by one in Id order; each success deletes that pair locally through the
    /// deregistration event.
    /// </summary>
    public async Task DesregistrarTodo()
    {
      foreach (var i in this.ListaOrdenada)
      {
        await AzureHub.EliminarRegistroAsync(i).ConfigureAwait(false);
      }
    }

    //*** ELIMINAR
    public override void Eliminar(LlaveUsuario data)
    {
      base.Eliminar(data);
      CuandoLlaveUsuarioActualizado?.Invoke(this, data);
    }

    public LlaveUsuario GetMejorLlaveUsuario(string pnsToken)
    {
      // Prefers a pair already registered in Azure, then any pair; with none stored, returns an
      // unsaved SUPERVISOR pair carrying the given token.
      var llaveUsuario = Lista.FirstOrDefault(lu => lu.RegistradoEnAzure);
      llaveUsuario ??= Lista.FirstOrDefault();

      if (llaveUsuario == null)
      {
        Log.Debug("@@@@@@@@@@ Sin elementos en la lista!!! @@@@@@@@@@");
        llaveUsuario = new LlaveUsuario()
        {
          PnsToken = pnsToken,
          Usuario = "SUPERVISOR"
        };
      }
      return llaveUsuario;
    }

    //*** GUARDAR
    public override void Guardar(LlaveUsuario data)
    {
      base.Guardar(data);
      CuandoLlaveUsuarioActualizado?.Invoke(this, data);
    }

    public bool HayRegistracion(string pnsToken)
    {
      var llavUsu = GetMejorLlaveUsuario(pnsToken);
      // True only for a pair that is registered in Azure and in the Verificada state; the unsaved
      // fallback pair gives whatever its defaults yield.
      return (llavUsu.RegistradoEnAzure &&
              llavUsu.Estado == EstadosCuentasMobile.Verificada);
    }

    public async Task HidrataFromAzureAsync(LlaveUsuario llaveUsu)
    {
      // Takes a snapshot first, because the hub lookup writes to llaveUsu through
      // CompletaLlaveUsuario and may fill in an empty key and user.
      var llave = llaveUsu.Llave;
      var usuario = llaveUsu.Usuario;
      var estado = llaveUsu.Estado;
      var pnsToken = llaveUsu.PnsToken;
      var azureRegId = llaveUsu.AzureRegId;
      var fechaExpiracion = llaveUsu.FechaExpiracion;

      string regId = await AzureHub.GetRegistracionIdLlaveUsuarioAsync(llaveUsu).ConfigureAwait(false);

      if (string.IsNullOrWhiteSpace(regId))
      {
        // Not found: the pair is marked Desconocida and its id and expiry are cleared, but it is
        // saved only if the state actually changed.
        llaveUsu.Estado = EstadosCuentasMobile.Desconocida;
        llaveUsu.AzureRegId = null;
        llaveUsu.FechaExpiracion = DateTime.MinValue;
        if (llaveUsu.Estado != estado)
          this.Guardar(llaveUsu);
      }
      else
      {
        // Saves a new record (Id 0) or any changed field; an expiry counts only if it moved more
        // than 2 minutes, so a 1-minute shift is ignored and a 3-minute one is saved.
        if (llaveUsu.Id == 0 ||
            llaveUsu.Llave != llave ||
            llaveUsu.Usuario != usuario ||
            llaveUsu.Estado != estado ||
            llaveUsu.PnsToken != pnsToken ||
            llaveUsu.AzureRegId != azureRegId ||
            Math.Abs((llaveUsu.FechaExpiracion - fechaExpiracion).TotalMinutes) > 2)
        {
          this.Guardar(llaveUsu);
        }
      }
    }
    #endregion Métodos púlicos
  }
}
