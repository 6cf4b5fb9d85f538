/*
 * Holds the source row number and a status text for an imported entity.
 */
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.Base
{
    [ComVisible(false)]
    public interface IEntidadImportable<T>
    {
        int RenglonOrigenImport { get; set; }
        string LeyendaEstadoImportacion { get; set; }
    }
}
