#region NameSpaces...
using System;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
#endregion

namespace CAPATAZ.Modelo {
    /// <summary>
    /// <code>
    /// CzOPNOId AutoNum ventana 
    /// CzOPNOTipoOrden Ventana Espera.
    /// CzOPNONumeroOrden Ventana Espera.
    /// CzOPNORenglonNovedad Cant Items Novs.
    /// CzOPNORenglonOperario Renglon en Òper.
    /// CzOPNOOperario Ventana Espera COD. Linq  CzOperario.
    /// CzOPNOOperariosDeLaNovedad Ventana Espera.    
    /// </code>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class OperariosDeNovedades : EntidadImportable<OperariosDeNovedades>,  IEquatable<OperariosDeNovedades> {

        /// <summary>
        /// RotuloId positions 0 to 3 make up the composite key, and Equals compares exactly these
        /// four fields.
        /// </summary>
        [ColumnaDb("t_comp")]
        [RotuloId(0)]
        public string TipoOrden { get; set; }

        [ColumnaDb("n_of")]
        [RotuloId(1)]
        public string NumeroOrden { get; set; }

        [ColumnaDb("reng_nov")]
        [RotuloId(2)]
        public int NumeroRenglonNovedad { get; set; }

        [ColumnaDb("reng_ope")]
        [RotuloId(3)]
        public int NumeroRenglonOperario { get; set; }

        /// <summary>
        /// Operario is not part of equality, so changing the operator on a row still leaves it
        /// equal to its old version.
        /// </summary>
        [ColumnaDb("cod_oper")]
        public Operario Operario { get; set; }

        #region Metodos IEquatable...
        /// <summary>
        /// Order, line of novelty and line of operator must all match; comparing fewer would merge
        /// different rows.
        /// </summary>
        public bool Equals(OperariosDeNovedades other) => 
            CompararCon(other, o => 
                this.TipoOrden == o.TipoOrden &&
                this.NumeroOrden == o.NumeroOrden &&
                this.NumeroRenglonNovedad == o.NumeroRenglonNovedad &&
                this.NumeroRenglonOperario == o.NumeroRenglonOperario);
        #endregion  Metodos IEquatable...
    } //class
}
