using CAPATAZ.Modelo.STK;

namespace CAPATAZ.Modelo.IYD
{
    /// <summary>
    /// Un insumo de la fórmula de un artículo.
    /// </summary>
    public class Formula
    {
        public virtual ArticuloEx Articulo { get; set; }

        /// <summary>
        /// El consumo unitario más el scrap: un porcentaje del consumo, o una cantidad fija.
        /// </summary>
        public static decimal GenConsumoUnitarioTotal(decimal consumoUnitario, TipoDeScrap tipoDeScrap, decimal valorScrap)
        {
            // With consumoUnitario 10 and valorScrap 5: Porcentual gives 10 × 1.05 = 10.5, Fijo
            // gives 15. Any other type adds no scrap.
            switch (tipoDeScrap)
            {
                case TipoDeScrap.Porcentual:
                    return consumoUnitario * (1 + valorScrap / 100);
                case TipoDeScrap.Fijo:
                    return consumoUnitario + valorScrap;
                default:
                    return consumoUnitario;
            }
        }
    }
}
