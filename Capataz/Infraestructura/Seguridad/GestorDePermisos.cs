/*
 * Throws when the logged-in user, taken from the authentication manager's token, has no permission
 * for the given company id.
 */
using CAPATAZ.Modelo.Infraestructura;
using System;
using System.Linq;

namespace CAPATAZ.Infraestructura.Seguridad
{
    public class GestorDePermisos : IGestorDePermisos
    {
        public GestorDePermisos(IGestorDeAutenticacion gestorDeAutenticacion)
        {
            GestorDeAutenticacion = gestorDeAutenticacion;
        }

        public void CheckPermisoEmpresa(int idEmp)
        {
            var usuario = GestorDeAutenticacion.GetUserToken().Usuario;
            var permisos = usuario.Permisos;
            // Any permission for that company id lets the call pass; an empty permission list
            // always throws.
            if (!permisos.Any(p => p.Empresa.Id == idEmp))
                throw new Exception($"El usuario logueado {usuario.Nombre},\r\n" +
                                      $"no posee permisos para acceder a la Empresa con el Id: {idEmp}.");
        }

        private IGestorDeAutenticacion GestorDeAutenticacion { get; }
    }
}
