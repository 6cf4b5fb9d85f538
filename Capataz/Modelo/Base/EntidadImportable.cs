using Newtonsoft.Json;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo.Base
{
    /// <summary>
    /// Base Object para la creación de Entidades
    /// (Plain Old CLR Objects).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public abstract class EntidadImportable<T> : EntidadPOCO, IEntidadImportable<T> where T : EntidadPOCO
    {
        #region Propiedades extendidas

        /// <summary>
        /// Renglón origen del registro (en la importación).
        /// </summary>
        [NotMapped]
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [JsonIgnore]
        public int RenglonOrigenImport { get; set; }

        /// <summary>
        /// Leyenda del estado de la importación del registro.
        /// </summary>
        [NotMapped]
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        [JsonIgnore]
        public string LeyendaEstadoImportacion { get; set; } = "";
        #endregion Propiedades extendidas

    }
}
