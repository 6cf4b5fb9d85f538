/*
 * Computes product, seat and accessory prices for one date from a base price, product coefficients
 * and accessory percentages, all read once in the constructor. A product is split into components,
 * one per combinable flag it has set. The most expensive component counts in full and the others
 * are added discounted for a sale, or undiscounted for the reference value. Up to three seats,
 * that sum is scaled by the two- and three-seat multipliers; beyond three, per-seat prices are
 * added. The gap between value and price is the saving, and static helpers derive seat counts from
 * blocks of five.
 */
namespace ZalteRex.Torbevan.Negocio
{
    using Modelo;
    using System;
    using System.Linq;
    using Datos;
    using System.Collections.Generic;
    using Modelo.Enums;

    public class GestorPrecios: Gestor
    {
        /// <summary>
        /// Seat counts up to this are priced through the multipliers; seats above it are charged
        /// per seat.
        /// </summary>
        private const byte cantidadDePuestosNoProporcionales = 3;
        /// <summary>
        /// Divisor for the volume rules: each whole block of this many seats counts once.
        /// </summary>
        private const byte volumenParaPuestoGratis = 5;
        public const byte LimiteDePuestosACobrarXCompraConjunta = 5;
        readonly CrudCoeficientes crudCoef;
        readonly CrudPorcentajes crudPorce;
        public CoeficientesProductos Coefs { get; }
        public PorcentajesAccesorios Porces { get; }
        public decimal PrecioBase { get; }
        public GestorPrecios(DateTime fecha): base(fecha)
        {
            crudCoef = new(fecha);
            crudPorce = new(fecha);
            PrecioBase = CrudPrecios.Get().Precio;
            Coefs = crudCoef.Get();
            Porces = crudPorce.Get();
        }
        /// <summary>
        /// The multipliers stack: 2 seats apply Multi2P, and 3 or more apply Multi2P then Multi3P,
        /// so prices above three seats start from the three-seat figure. For example, 100 with
        /// Multi2P 1.8 and Multi3P 1.4 gives 180 for two seats and 252 for three.
        /// </summary>
        private decimal GenPrecio2Py3P(byte puestos, decimal precio)
        {
            if (puestos >= 2)
            {
                precio *= Coefs.Multi2P;
            }

            if (puestos >= 3)
            {
                precio *= Coefs.Multi3P;
            }

            return precio;
        }
        private decimal GenPrecioHasta3P(Producto producto, byte puestos)
        {
            if (puestos == 0) return decimal.Zero;
            var prodsBaratos = GetProdBaratosAndProdCaro(producto, out var prodCaro);

            // Cheaper components get the combined initial-purchase discount. For example,
            // components of 100 and 40 with CompraInicialCombinada 0.25 give 100 + 30 = 130 before
            // the multipliers.
            decimal precio = prodCaro.Value + prodsBaratos.Sum(kv => kv.Value * (1 - Coefs.CompraInicialCombinada));

            precio = GenPrecio2Py3P(puestos, precio);

            return precio;

        }
        private decimal GenValorHasta3P(Producto producto, byte puestos)
        {
            if (puestos == 0) return decimal.Zero;
            var prodsBaratos = GetProdBaratosAndProdCaro(producto, out var prodCaro);

            // Same as the sale price but without the discount; this undiscounted value feeds
            // GetValorProducto and so the saving.
            decimal precio = prodCaro.Value + prodsBaratos.Sum(kv => kv.Value);

            precio = GenPrecio2Py3P(puestos, precio);

            return precio;

        }
        private decimal GetPrecioPuesto(Producto producto, bool todos, bool descuentoInicial)
        {
            decimal precioBase = PrecioBase * Coefs.Puesto * Coefs.PuestoPorCategoria[producto.Categoria];

            decimal precioEmp = precioBase * Coefs.PuestoPorProductoBase[ProdutosBase.Empresarial];
            decimal precioProductoBase = precioBase * Coefs.PuestoPorProductoBase[producto.ProductoBase];

            Dictionary<ProdutosCombinables, decimal> combinados = Enum.GetValues(typeof(ProdutosCombinables))
                .Cast<ProdutosCombinables>()
                .Select(valEnum => producto.ProdutosCombinables & valEnum)
                .Where(key => key > 0)
                .Select(k => k)
                .ToDictionary(k => k, k => (k == ProdutosCombinables.ProductoBase ? precioProductoBase : precioEmp)
                                           * Coefs.PuestoPorProductoCombinable[k]);
            var puestCaro = combinados.First(c => c.Value == combinados.Max(p => p.Value));
            decimal precio = puestCaro.Value;
            if (producto.EsCombinacion & todos)
            {
                var prodBaratos = combinados
                    .Where(kv => kv.Key != puestCaro.Key)
                    .ToDictionary(p => p.Key, p => p.Value);
                if (descuentoInicial)
                {
                    precio += prodBaratos.Sum(kv => kv.Value) * (1 - Coefs.CompraInicialCombinada);
                }
                else
                {
                    precio += prodBaratos.Sum(kv => kv.Value);
                }
            }
            return precio;

        }
        private Dictionary<ProdutosCombinables, decimal> GetProdBaratosAndProdCaro(Producto producto, out KeyValuePair<ProdutosCombinables, decimal> prodCaro)
        {
            // This uses the same component split as GetPrecioPuesto, but with the single-seat
            // coefficients. The most expensive component is returned through prodCaro and left out
            // of the returned dictionary by its key.
            decimal precioBaseEmp = PrecioBase * Coefs.MonoPorProductoBase[ProdutosBase.Empresarial] * Coefs.BasePorCategoria[producto.Categoria];
            decimal precioMono = precioBaseEmp * Coefs.MonoPorProductoBase[producto.ProductoBase];
            Dictionary<ProdutosCombinables, decimal> combinados = Enum.GetValues(typeof(ProdutosCombinables))
                .Cast<ProdutosCombinables>()
                .Select(valEnum => producto.ProdutosCombinables & valEnum)
                .Where(key => key > 0)
                .Select(k => k)
                .ToDictionary(k => k, k => (k == ProdutosCombinables.ProductoBase ? precioMono : precioBaseEmp)
                    * Coefs.MonoPorProductoCombinable[k]);

            prodCaro = combinados.First(c => c.Value == combinados.Max(p => p.Value));
            var keyProdCaro = prodCaro.Key;

            return combinados.Where(p => p.Key != keyProdCaro).ToDictionary(p => p.Key, p => p.Value);

        }
        /// <summary>
        /// Returns the seats above three, minus one for each whole block of five. For example, 4
        /// gives 1, 5 gives 5 - 1 - 3 = 1, and 10 gives 10 - 2 - 3 = 5. Three or fewer gives 0.
        /// </summary>
        private static byte GetPuestosAdicionalesCompraInicial(byte puestos)
        {
            int puestosAdicionalesPorVolumenDeCompra = 0;
            if (puestos > cantidadDePuestosNoProporcionales)
            {
                puestosAdicionalesPorVolumenDeCompra = puestos - GetPuestosGratisPorVolumenDeCompra(puestos) - cantidadDePuestosNoProporcionales;
            }
            return (byte)puestosAdicionalesPorVolumenDeCompra;
        }
        public decimal GetAhorro(Producto producto, byte puestos)
        {
            var precio = GetPrecioProducto(producto, puestos);
            return GetValorProducto(producto, puestos) - precio;
        }
        public PrecioBase GetPrecioLlave()
        {
            return CrudPrecios.GetPrecioBaseLlave();
        }
        public decimal GetPrecioPack5P(Producto producto)
        {
            // A five-seat pack charges four single-component seat prices.
            return GetPrecioPuestoCaro(producto) * 4;
        }
        public decimal GetPrecioProducto(Producto producto, byte puestos)
        {
            decimal precioBase = GenPrecioHasta3P(producto, puestos);
            // Above three seats, one full seat is added, then a Caro seat for each additional seat
            // beyond the first. For example, 10 seats give 5 additional seats, so one full seat
            // plus 4 Caro seats. Both 4 and 5 seats give 1, so the fifth seat adds nothing.
            if (puestos > cantidadDePuestosNoProporcionales)
            {
                precioBase += GetPrecioPuestoFull(producto);
                var puestosAdicionalesPorVolumenDeCompra = GetPuestosAdicionalesCompraInicial(puestos);
                precioBase += GetPrecioPuestoCaro(producto) * (puestosAdicionalesPorVolumenDeCompra - 1);
            }
            return precioBase;
        }
        public decimal GetPrecioPuestoCaro(Producto producto)
        {
            return GetPrecioPuesto(producto, false, true);
        }
        public decimal GetPrecioPuestoFull(Producto producto)
        {
            return GetPrecioPuesto(producto, true, true);
        }
        public PrecioBase GetPrecioStock()
        {
            return new PrecioBase(this.FechaPrecios, this.PrecioBase * crudCoef.CoeficienteStock);
        }
        /// <summary>
        /// Five seats or fewer return 0. Above five, the result is the seats beyond five minus one
        /// for each whole block of five among them. For example, 12 gives 7 beyond, 7 / 5 = 1, and
        /// 12 - 5 - 1 = 6.
        /// </summary>
        public static byte GetPuestosGratisCompraConjunta(byte puestos)
        {
            int puestosAdicionalesPorVolumenDeCompra = 0;
            if (puestos > LimiteDePuestosACobrarXCompraConjunta)
            {
                var puestosCobrados = LimiteDePuestosACobrarXCompraConjunta;
                var adicionales = puestos - LimiteDePuestosACobrarXCompraConjunta;
                var acumuladorEnVentas = adicionales / volumenParaPuestoGratis;
                puestosAdicionalesPorVolumenDeCompra = puestos - puestosCobrados - acumuladorEnVentas;
            }
            return (byte)puestosAdicionalesPorVolumenDeCompra;
        }
        public static byte GetPuestosGratisPorVolumenDeCompra(byte puestos)
        {
            // Integer division: 9 seats give 1 and 10 give 2.
            return (byte)(puestos / volumenParaPuestoGratis);
        }
        public decimal GetValorProducto(Producto producto, byte puestos)
        {
            decimal precioBase = GenValorHasta3P(producto, puestos);
            if (puestos > cantidadDePuestosNoProporcionales)
            {
                // In the value, seats four and five each add a full-seat value and every seat from
                // the sixth adds a Caro value. For example, 10 seats add 2 full seats plus 5 Caro
                // seats.
                int puestosFull = puestos > 5 ? 2 : puestos - cantidadDePuestosNoProporcionales;
                if (puestosFull > 0)
                {
                    precioBase += GetValorPuestoFull(producto) * puestosFull;
                }

                int puestosCaros = puestos - 5;

                if (puestosCaros > 0)
                {

                    precioBase += GetValorPuestoCaro(producto) * puestosCaros;
                }

            }
            return precioBase;
        }
        public decimal GetValorPuestoCaro(Producto producto)
        {
            return GetPrecioPuesto(producto, false, false);
        }
        public decimal GetValorPuestoFull(Producto producto)
        {
            return GetPrecioPuesto(producto, true, false);
        }
        
        public decimal GetPorcentaje(Accesorio accesorio)
        {
            return Porces.PorTipoPlazo[accesorio.Tipo][accesorio.Plazo];
        }
        public decimal GetPorcentajeBaseAnual(Accesorio accesorio)
        {
            decimal porce;
            // For the annual reference, ConvenioDeReposicion and ExtensiónPerpetua both use the
            // ExtensiónPerpetua annual rate. VencimientoInicial uses the Extensión annual rate,
            // and every other type uses its own annual rate.
            if (accesorio.Tipo == TiposDeAccesorios.ConvenioDeReposicion || accesorio.Tipo == TiposDeAccesorios.ExtensiónPerpetua)
            {
                porce = Porces.PorTipoPlazo[TiposDeAccesorios.ExtensiónPerpetua][Plazos.Anual];
            }
            else if (accesorio.Tipo == TiposDeAccesorios.VencimientoInicial)
            {
                porce = Porces.PorTipoPlazo[TiposDeAccesorios.Extensión][Plazos.Anual];
            }
            else
            {
                porce = Porces.PorTipoPlazo[accesorio.Tipo][Plazos.Anual];
            }
            return porce;
        }
    }
}
