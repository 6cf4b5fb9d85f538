#region NameSpaces...
using System;
using JetBrains.Annotations;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Attributes;
#endregion

namespace CAPATAZ.Modelo {
    /// <summary>
    /// <code>
    /// ID Utilizado para luego filtrar las máquinas por clasificación.
    /// Esto esta así por que las máquinas pertenencen a planta y planta puede tener muchas tareas
    /// y no se pude filtrar el combo de máquinas por tarea. Las tareas se parametrizan per-se en la tabla AI20.
    /// </code>
    /// </summary>
    public class ClasificacionDeTareas : EntidadPOCO, IEquatable<ClasificacionDeTareas> {

        /// <summary>
        /// Key column and sole RotuloId, position 0.
        /// </summary>
        [ColumnaDb("cod_clasif")]
        [RotuloId(0)]
        public string Codigo { get; set; }

        [ColumnaDb("descripcio")]
        public string Descripcion { get; set; }

        #region Metodos IEquatable...
        /// <summary>
        /// Only Codigo decides equality, so two rows with the same code but different descriptions
        /// are equal; null handling is left to CompararCon.
        /// </summary>
        public bool Equals(ClasificacionDeTareas other) =>
            CompararCon(other, o => this.Codigo == o.Codigo);
        #endregion Metodos IEquatable...

        #region Metodos virtuales...

        /// <summary>
        /// Obtiene el nomTabla con el method SP.
        /// </summary>
        /// <returns>
        /// Retorna el nombre de la tabla de la BD, donde se persistirán los datos de esta entidad.
        /// </returns>
        public string GetNomTablaVista() => "CZAI20"; 
        #endregion Métodos virtuales...
    
    } //class ClasificacionDeTareas

} //nameSpace CAPATAZ.Modelo
