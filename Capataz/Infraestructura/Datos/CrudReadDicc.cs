/*
 * Reads entities from the dictionary database by adding an optional WHERE to a fixed SELECT for
 * each entity type. Each row is mapped with MapTo and its relations are then filled. Filling
 * recurses: a user loads its permissions, each permission loads its company and role, and each
 * role loads its processes, so one user read runs several queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Infraestructura.Datos
{
    /// <summary>
    /// Lee usuarios, empresas, permisos y roles del Diccionario de Tango. Las columnas van a las propiedades por su
    /// [ColumnaDb] o por el alias de la consulta; cada entidad viene con sus relaciones: los permisos del usuario, la
    /// empresa y el rol de cada permiso, y los procesos del rol.
    /// </summary>
    public class CrudReadDicc<T> : ICrudReadDicc<T> where T : class, new()
    {
        /// <summary>
        /// Keyed by entity type, so a T that is not listed makes GetEntidades throw
        /// KeyNotFoundException. The aliases match property names so that MapTo finds the columns.
        /// </summary>
        private static readonly Dictionary<Type, string> consultas = new Dictionary<Type, string>
        {
            { typeof(Usuario), "SELECT T1.* FROM USUARIO T1" },
            { typeof(Empresa), "SELECT T1.IDEmpresa AS Id, T1.NombreEmpresa AS Nombre, T1.NombreBD AS NombreDb, T1.NombreServidor AS NombreServer, T1.Habilitada FROM EMPRESA T1" },
            { typeof(Permiso), "SELECT T1.IDEmpresa AS IdEmpresa, T1.IDRol AS IdRol, T1.IDUsuario AS IdUsuario FROM PERMISO T1" },
            { typeof(Rol), "SELECT T1.IDRol AS Id, T1.NombreRol AS Nombre, T1.Descripcion, T1.AccesoTotal AS FullAccess FROM ROL T1" },
        };

        public CrudReadDicc(IMotorDb motorDiccionario)
        {
            MotorDiccionario = motorDiccionario;
        }

        private IMotorDb MotorDiccionario { get; }

        /// <summary>
        /// A null or blank where reads every row. On Rol, the where "T1.IDRol = 3" gives "... FROM
        /// ROL T1 WHERE T1.IDRol = 3".
        /// </summary>
        private IReadOnlyCollection<T> GetEntidades(string where) =>
            MotorDiccionario.GetDataRows(consultas[typeof(T)] + (string.IsNullOrWhiteSpace(where) ? "" : " WHERE " + where))
                .Select(r => Completa(r.MapTo<T>()))
                .ToList();

        /// <summary>
        /// Builds a reader of another type over the same motor, so related entities are filled
        /// through that type's own Completa.
        /// </summary>
        private static IReadOnlyCollection<TOtra> Lee<TOtra>(IMotorDb motor, string where) where TOtra : class, new() =>
            new CrudReadDicc<TOtra>(motor).GetEntidades(where);

        private T Completa(T entidad)
        {
            switch (entidad)
            {
                case Usuario usuario:
                    // Each permission's company and role are already filled by Permiso's Completa;
                    // here it also gets a link back to its user.
                    usuario.Permisos = Lee<Permiso>(MotorDiccionario, "T1.IDUsuario = " + usuario.Id).ToList();
                    foreach (var permiso in usuario.Permisos)
                        permiso.Usuario = usuario;
                    break;
                case Permiso permiso:
                    // FirstOrDefault leaves Empresa or Rol null when no row has that id.
                    permiso.Empresa = Lee<Empresa>(MotorDiccionario, "T1.IDEmpresa = " + permiso.IdEmpresa).FirstOrDefault();
                    permiso.Rol = Lee<Rol>(MotorDiccionario, "T1.IDRol = " + permiso.IdRol).FirstOrDefault();
                    break;
                case Rol rol:
                    // Codes for which GestorDeProcesos.GetFromCodigo returns null are dropped.
                    rol.Procesos = MotorDiccionario.GetDataRows("SELECT T1.CodigoProceso FROM ROLPROCESO T1 WHERE T1.IDRol = " + rol.Id)
                        .Select(r => GestorDeProcesos.GetFromCodigo(r["CodigoProceso"].ToString()))
                        .Where(p => p != null)
                        .ToList();
                    break;
            }
            return entidad;
        }

        public T GetEntidad(string where) => GetEntidades(where).FirstOrDefault();

        public IReadOnlyCollection<T> GetEntidades() => GetEntidades(null);
    }
}
