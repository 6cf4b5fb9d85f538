/*
 * Contract for an entity, constrained to EntidadPOCO, that holds its assigned Usuario collection
 * and returns the names of the two tables that store its assignments and its assigned users.
 */
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Infraestructura;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.Asignacion
{
    [ComVisible(false)]
    public interface IAsignable<T> where T : EntidadPOCO
    {
        ICollection<Usuario> UsuariosAsignados { get; set; }

        string GetNomTablaAsignaciones();

        string GetNomTablaUsuariosAsignados();
    }
}
