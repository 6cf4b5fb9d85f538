/*
 * Returns Empresa records read through ICrudReadDicc by id, by name or by database name, and
 * refuses any that the current user has no permission for. The allowed companies come from the
 * authentication token's Usuario.Permisos on every call, so no list is kept; each successful
 * lookup records the Empresa as the last accessed one, which GetUltimaEmpresa later returns from
 * the same instance.
 */
using CAPATAZ.Exceptions;
using CAPATAZ.Modelo.Infraestructura;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CAPATAZ.Infraestructura
{
    /// <summary>
    ///   Clase que engloba los métodos para la <color=white>obtención</color> 
    ///   de <color=white>Empresa(s)</color> del programa. 
    ///   Con <color=white>validación</color> de que el 
    ///   <color=white>Usuario</color> posee permiso para la misma
    /// </summary>
    public class GestorDeEmpresas : ClaseDisposable, IGestorDeEmpresas
    {
        public GestorDeEmpresas(
            IGestorDeAutenticacion gestorDeAutenticacion,
            ICrudReadDicc<Empresa> crudEmpresas
        )
        {
            GestorDeAutenticacion = gestorDeAutenticacion;
            CrudEmpresas = crudEmpresas;
        }

        /// <summary>
        /// Membership is tested with Equals against the Empresa objects in the user's permissions;
        /// UltimaEmpresaAccedida changes only on a match, so a refused lookup leaves the previous
        /// last company in place.
        /// </summary>
        private void CheckPermisos(Empresa empresa)
        {
            // Usuario válido
            if (GetEmpresas().Any(e => e.Equals(empresa)))
                UltimaEmpresaAccedida = empresa;
            else
            {
                // Usuario' no posee permiso para la 'Empresa'.
                var claims = GestorDeAutenticacion.GetUserToken();
                var usuario = claims.Usuario;
                throw new InvalidOperationException(
                    "El Usuario '" + usuario.Nombre + "'\r\n" +
                    "    no posee permiso para la\r\n" +
                    "    Empresa '" + empresa + "'."
                );
            }
        }

        private ICrudReadDicc<Empresa> CrudEmpresas { get; }
        private IGestorDeAutenticacion GestorDeAutenticacion { get; }
        private Empresa UltimaEmpresaAccedida { get; set; }

        /// <summary>
        /// For idEmpresa 7 the filter is 'T1.IDEmpresa = 7'. A missing row raises
        /// EntidadInexistenteException and a row the user may not see raises
        /// InvalidOperationException from CheckPermisos, so the caller only ever receives a
        /// permitted Empresa.
        /// </summary>
        public Empresa GetEmpresa(int idEmpresa)
        {
            var filt = "T1.IDEmpresa = " + idEmpresa;
            var result = CrudEmpresas.GetEntidad(filt);
            
            // Validar que la empresa Exista
            if (result != null)
                CheckPermisos(result);
            else
                throw new EntidadInexistenteException<Empresa>(
                    "La Empresa" +
                    " con Id '" + idEmpresa + "' no existe.");

            return result;
        }

        public Empresa GetEmpresa(string nombreEmpresa)
        {
            // Single quotes are doubled before quoting, so Casa D'Arte becomes 'Casa D''Arte'; a
            // null name yields T1.NombreEmpresa = '' because the null-conditional gives null and
            // string concatenation treats it as empty.
            var filt = "T1.NombreEmpresa = '" + nombreEmpresa?.Replace("'", "''") + "'";
            var result = CrudEmpresas.GetEntidad(filt);

            if (result != null)
                CheckPermisos(result);
            else
                throw new EntidadInexistenteException<Empresa>(
                    "La Empresa '" + nombreEmpresa + "' no existe.");

            return result;
        }

        public Empresa GetEmpresaFromDbName(string dbName)
        {
            var filt = "T1.NombreBD = '" + dbName?.Replace("'", "''") + "'";
            var result = CrudEmpresas.GetEntidad(filt);
            
            // La empresa puede no existir porque se desconoce el 'dbName'
            if (result != null)
                CheckPermisos(result);
            else
                throw new EntidadInexistenteException<Empresa>(
                    "No hay una " + nameof(Empresa) + " con dbName '" + dbName + "'."); 

            return result;
        }

        /// <summary>
        /// Returns one entry per permission without removing repeats, so an Empresa named by two
        /// permissions appears twice; the token is read again on each call.
        /// </summary>
        public ICollection<Empresa> GetEmpresas()
        {
            var claims = GestorDeAutenticacion.GetUserToken();
            var usuario = claims.Usuario;

            return usuario.Permisos.Select(p => p.Empresa).ToList();
        }

        /// <summary>
        /// The last company is state of this instance only and nothing here resets it; before any
        /// successful GetEmpresa call this throws a message naming the user.
        /// </summary>
        public Empresa GetUltimaEmpresa()
        {
            // No se ha hecho alguna 'Get' de una Empresa?
            if (UltimaEmpresaAccedida == null)
            {
                // Usuario no ha entrado aún en ninguna empresa
                var claims = GestorDeAutenticacion.GetUserToken();
                var usuario = claims.Usuario;
                throw new InvalidOperationException( // Última Empresa
                    "No se ha obtenido ninguna " + nameof(Empresa) + " al momento." +
                    "\r\nPorque ninguno de los metodos " + nameof(GetEmpresa) + "() ha sido invocado." +
                    "\r\nEs probable que es Usuario '" + usuario.Nombre + "'" +
                    "\r\naún no haya ingresado a ninguna " + nameof(Empresa) + "."
                );
            }

            return UltimaEmpresaAccedida;
        }
    }
}
