/*
 * Holds a sales comprobante type with its stock and accounting flags, plus a GetDicMapper table
 * from property names to column names.
 */
using CAPATAZ.Modelo.Base;
using System.Collections.Generic;

namespace CAPATAZ.Modelo.VYC
{
    public class TipoDeComprobanteV : EntidadPOCO, System.IEquatable<TipoDeComprobanteV>
    {
        #region Propiedades
        public string   Codigo                  { get; set; }
        public string   Descripcion             { get; set; }
        public bool     AfectaStock             { get; set; }
        public bool     GeneraAsiento           { get; set; }
        public string   CodigoAsientoModelo     { get; set; }
        public string   TipoAsientoViejo        { get; set; }
        #endregion

        /// <summary>
        /// Expression-bodied, so each call returns a fresh six-entry dictionary, and its keys must
        /// match the property names exactly.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper() => new Dictionary<string, string>
        {
            {"Codigo"               , "ident_comp"           },
            {"Descripcion"          , "descripcio"           },
            {"AfectaStock"          , "afecta_sto"           },
            {"GeneraAsiento"        , "genera_asiento"       },
            {"CodigoAsientoModelo"  , "cod_asiento_modelo_gv"},
            {"TipoAsientoViejo"     , "tipo_asien"           },
        };

        #region IEquatable
        /// <summary>
        /// Compares Codigo directly instead of going through CompararCon as the other entities do,
        /// so two types with Codigo "FAC" are equal.
        /// </summary>
        public bool Equals(TipoDeComprobanteV other) => Codigo == other.Codigo;
        #endregion
    }
}
