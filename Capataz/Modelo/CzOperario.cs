/*
 * Operator model that can be imported through EntidadImportable, mapped by ColumnaDb names. Codigo
 * is marked RotuloId(0) and is the only field used for equality through CompararCon.
 */
#region NameSpaces...
using System;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
#endregion

namespace CAPATAZ.Modelo {
    /// <summary>
    /// <code>
    /// CzOpId AutoNum ventana 
    /// CzOpCodigo -Descripción- 
    /// CzOpNombre Nombre 
    /// CzOpFechaIngreso   
    /// CzOpFechaBaja   
    /// </code>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Operario : EntidadImportable<Operario>, IEquatable<Operario> {

        [ColumnaDb("cod_oper")]
        [RotuloId(0)]
        public string Codigo { get; set; }

        [ColumnaDb("nom_oper")]
        public string Nombre { get; set; }

        [ColumnaDb("fec_ingr")]
        public DateTime FechaIngreso { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an operator without an exit date holds default(DateTime).
        /// </summary>
        [ColumnaDb("fec_egr")]
        public DateTime FechaEgreso { get; set; }

        #region Metodos IEquatable...
        public bool Equals(Operario other) =>
            CompararCon(other, o => this.Codigo == o.Codigo);
        #endregion Metodos IEquatable...

    } //class
}
