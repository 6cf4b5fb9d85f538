/*
 * Contract for a user event: code, name, category, linked entity and a filter expression over
 * entity ids.
 */
using CAPATAZ.Modelo.Automatizacion;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.EventosDelUsuario
{
    public interface IEvento
    {
        CategoriasDeEventos Categoria { get; set; }
        string Codigo { get; set; }
        EntidadCz Entidad { get; set; }
        string ExprFiltroIdEntidad { get; set; }
        int Id { get; set; }
        string Nombre { get; set; }
        /// <summary>
        /// Only the TipoEntidad property is hidden from COM.
        /// </summary>
        [ComVisible(false)]
        TiposDeEntidad TipoEntidad { get; set; }
    }
}
