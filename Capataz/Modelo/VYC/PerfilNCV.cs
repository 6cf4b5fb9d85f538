/*
 * Holds a sales credit-note profile as plain settable properties. Some are bare codes and flags.
 * Others reference a talonario, a comprobante type, a deposit and a sales price list. GetDicMapper
 * pairs each property name with a column name, so code that reads rows by column can fill the
 * profile property by property. Equality depends only on Codigo, which is passed as a lambda to
 * the inherited CompararCon.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.STK;
using System.Collections.Generic;

namespace CAPATAZ.Modelo.VYC
{
    public class PerfilNCV : EntidadPOCO, System.IEquatable<PerfilNCV>
    {
        /// <summary>
        /// Codigo is the only value Equals looks at, so profiles with the same code compare equal
        /// whatever their other fields hold.
        /// </summary>
        public string                   Codigo                         { get; set; }
        public string                   Descripcion                    { get; set; }
        /// <summary>
        /// Talonario, TipoDeComprobante, Deposito and ListaDePrecios are held as whole objects,
        /// while CodigoDeCondicionDeVenta and CodigoVendedor are kept as bare codes.
        /// </summary>
        public TalonarioDeVenta         Talonario                      { get; set; }
        public TipoDeComprobanteV       TipoDeComprobante              { get; set; }
        public int                      CodigoDeCondicionDeVenta       { get; set; }
        public string                   CodigoVendedor                 { get; set; }
        public Deposito                 Deposito                       { get; set; }
        public char                     OrigenListaDePrecios           { get; set; }
        public Ventas.ListaDePrecios    ListaDePrecios                 { get; set; }
        public bool                     MonedaCorriente                { get; set; }
        public char                     OrigenBonificacion             { get; set; }
        public decimal                  Bonificacion                   { get; set; }
        public int                      CriterioBonificacionArticulo   { get; set; }
        public bool                     BonificacionSimultanea         { get; set; }
        public decimal                  Cotizacion                     { get; set; }
        public int                      DecimalesImporte               { get; set; }
        public char                     OrigenUnidadMed                { get; set; }
        public char                     Rg3685TipoOperacion            { get; set; }
        public string                   Leyenda1                       { get; set; }
        public string                   Leyenda2                       { get; set; }
        public string                   Leyenda3                       { get; set; }
        public string                   Leyenda4                       { get; set; }
        public string                   Leyenda5                       { get; set; }

        /// <summary>
        /// Builds a new dictionary on every call, so a caller that edits the result does not change
        /// what the next caller gets. Keys are literal property names and must stay in step with
        /// the declarations above. Renaming a property leaves a key that no longer names any
        /// property.
        /// </summary>
        protected internal static Dictionary<string, string> GetDicMapper()
        {
            // There are 23 entries, one for each declared property. ListaDePrecios maps to
            // "nro_de_lis", the same name Ventas.ListaDePrecios.Codigo carries in its ColumnaDb
            // attribute. Talonario's column matches the one on TalonarioDeVenta.Codigo apart from
            // case.
            return new Dictionary<string, string>
            {
                {"Codigo"                        , "COD_PERFIL_NOTA_CREDITO"              },
                {"Descripcion"                   , "DESC_PERFIL_NOTA_CREDITO"             },
                {"Talonario"                     , "TALONARIO"                            },
                {"TipoDeComprobante"             , "COD_COMPROBANTE"                      },
                {"CodigoDeCondicionDeVenta"      , "COND_VTA"                             },
                {"CodigoVendedor"                , "COD_VENDEDOR"                         },
                {"Deposito"                      , "COD_DEPOSITO"                         },
                {"OrigenListaDePrecios"          , "ORIGEN_LISTA_PRECIOS"                 },
                {"ListaDePrecios"                , "nro_de_lis"                           },
                {"MonedaCorriente"               , "TIPO_MONEDA"                          },
                {"OrigenBonificacion"            , "ORIGEN_BONIFICACION"                  },
                {"Bonificacion"                  , "PORC_OTRA_BONIFICACION"               },
                {"CriterioBonificacionArticulo"  , "CRITERIO_BONIF_ARTICULO"              },
                {"BonificacionSimultanea"        , "BONIFICACION_SIMULTANEA"              },
                {"Cotizacion"                    , "Cotizacion"                           },
                {"DecimalesImporte"              , "decimales_importe"                    },
                {"OrigenUnidadMed"               , "origen_unidad_medida"                 },
                {"Rg3685TipoOperacion"           , "RG_3685_TIPO_OPERACION_VENTAS_DEFECTO"},
                {"Leyenda1"                      , "Leyenda1"                             },
                {"Leyenda2"                      , "Leyenda2"                             },
                {"Leyenda3"                      , "Leyenda3"                             },
                {"Leyenda4"                      , "Leyenda4"                             },
                {"Leyenda5"                      , "Leyenda5"                             },
            };
        }

        #region IEquatable
        /// <summary>
        /// Delegates to CompararCon with a Codigo comparison; two profiles with Codigo "NC1" are
        /// equal even if their descriptions differ.
        /// </summary>
        public bool Equals(PerfilNCV other) => CompararCon(other, o => Codigo == o.Codigo);
        #endregion
    }
}
