/*
 * Looks up users in two sources: CheckNombre and GetUsuariosOrdenados read the configured list
 * Config.Usuarios, while GetUsuario and GetEmpresas query through ICrudReadDicc with a
 * quote-escaped name filter.
 */
using CAPATAZ.Exceptions;
using CAPATAZ.Infraestructura.Configuracion;
using CAPATAZ.Modelo.Infraestructura;
using System.Collections.Generic;
using System.Linq;

namespace CAPATAZ.Infraestructura
{
    public class GestorDeUsuarios
    {
        public GestorDeUsuarios(ICrudReadDicc<Usuario> crudUsuarios)
        {
            CrudUsuarios = crudUsuarios;
        }

        private ICrudReadDicc<Usuario> CrudUsuarios { get; }

        public static void CheckNombre(string nombreUsuario)
        {
            if (!Config.Usuarios.Any(u => u.Nombre == nombreUsuario))
                throw new EntidadInexistenteException<Usuario>(
                    $"Con Nombre: {nombreUsuario}.");
        }

        public IList<Empresa> GetEmpresas(string nombreUsuario)
        {
            var usuario = GetUsuario(nombreUsuario);
            return usuario.Permisos.Select(p => p.Empresa).ToList();
        }

        /// <summary>
        /// Returns whatever GetEntidad yields for the filter, with no existence check of its own.
        /// </summary>
        public Usuario GetUsuario(string nombre)
        {
            var filt = "T1.NombreUsuario = '" + nombre?.Replace("'", "''") + "'";
            return CrudUsuarios.GetEntidad(filt);
        }

        public IOrderedEnumerable<Usuario> GetUsuariosOrdenados()
        {
            // The copy is made at once, so the deferred OrderBy sorts the users as they were at
            // this call even if Config.Usuarios changes later.
            var usuarios = new List<Usuario>(Config.Usuarios);
            return usuarios.OrderBy(u => u.Nombre);
        }

    }
}
