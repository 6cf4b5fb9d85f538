/*
 * Decides whether the logged-in user may run a process by looking through the roles on the user's
 * permissions.
 */
using System.Linq;
using CAPATAZ.Infraestructura.Modelo;
using CAPATAZ.Infraestructura.Seguridad.Autenticacion;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Infraestructura.Seguridad.Autorizacion
{
  // ReSharper disable once UnusedMember.Global
  public class GestorDeAutorizacion
  {
    public GestorDeAutorizacion(IGestorDeAutenticacion gestorDeAutenticacion,
      GestorDeProcesos gestorDeProcesos)
    {
      GestorDeAutenticacion = gestorDeAutenticacion;
      GestorDeProcesos = gestorDeProcesos;
    }

    /// <summary>
    /// Returns true as soon as any permission's role has full access or lists the process; a user
    /// with no permissions gets false. The availability call's result is not used in the decision.
    /// </summary>
    public bool HayAcceso(ProcesoCz procesoCz)
    {
      GestorDeProcesos.EstaDisponible(procesoCz);
      var permisos = GestorDeAutenticacion.GetUserToken().Usuario.Permisos;
      return permisos.Any(p => p.Rol.AccesoTotal || p.Rol.Procesos.Contains(procesoCz));
    }

    public IGestorDeAutenticacion GestorDeAutenticacion { get; }
    public GestorDeProcesos GestorDeProcesos { get; }
  }
}
