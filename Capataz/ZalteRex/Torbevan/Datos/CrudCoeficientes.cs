/*
 * Supplies the product pricing coefficients in force at a given date, as three dated versions
 * selected through CrudBaseKeyFecha. Each version is built by calling the previous builder and
 * then overwriting only the values that changed, so any value a later builder does not touch
 * carries forward. For example, constructing with a date between the second and third versions
 * sets Fecha to the second version's date. Get then returns the set where PuestoPorProductoBase
 * for Flex10 is 0.10 and CompraInicialCombinada is 0.40.
 */
using System;
using System.Collections.Generic;

using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Enums;

namespace ZalteRex.Torbevan.Datos
{
    public class CrudCoeficientes : CrudBaseKeyFecha<CoeficientesProductos>
    {
        public CrudCoeficientes(DateTime fecha) : base(fecha)
        { }

        /// <summary>
        /// Entries are listed oldest first, which the Last-based lookups in CrudBaseKeyFecha rely
        /// on, so a new version must be appended after the current last one.
        /// </summary>
        private static IReadOnlyCollection<CoeficientesProductos> GetCoeficientes()
        {
            List<CoeficientesProductos> lst =
                new List<CoeficientesProductos>
                    {
                        GetCoefs201704(new DateTime(2017, 04, 01)),
                        GetCoefs201712(new DateTime(2017, 12, 01)),
                        GetCoefs202103(new DateTime(2021, 03, 01))
                    };

            return lst.AsReadOnly();
        }

        /// <summary>
        /// This is the baseline version: every other builder starts from it, so each key that a
        /// later builder overwrites by index has to be added here first.
        /// </summary>
        private static CoeficientesProductos GetCoefs201704(DateTime fecha)
        {
            CoeficientesProductos cp = new CoeficientesProductos(fecha)
                                           {
                                               Puesto = 0.18m,
                                               Multi2P = 1.65m,
                                               Multi3P = 1.35m,
                                               MultaUpgradeCategoria = 1.30m,
                                               MultaUpgrade3P = 1.125m,
                                               MultaUpgradeMulti = 1.25m,
                                               MultaUpgradeProducto = 1.25m
                                           };

            cp.BasePorCategoria.Add(Categoria.Plus, 1.00m);
            cp.BasePorCategoria.Add(Categoria.Gold, 1.25m);

            cp.PuestoPorCategoria.Add(Categoria.Plus, 1.00m);
            cp.PuestoPorCategoria.Add(Categoria.Gold, 1.30m);

            // Both product-base tables list the same ten keys, including Ninguno.
            // MonoPorProductoBase falls steadily from 1 to 0.15 down this list.
            cp.MonoPorProductoBase.Add(ProdutosBase.Empresarial, 1m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Ninguno, 1m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Industrias, 0.90m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Comercios, 0.85m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Framework, 0.80m);
            cp.MonoPorProductoBase.Add(ProdutosBase.FrameworkSinMesaDeAyuda, 0.70m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Flex30EmpresRenov, 0.44m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Flex30, 0.30m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Flex20, 0.18m);
            cp.MonoPorProductoBase.Add(ProdutosBase.Flex10, 0.15m);

            // Only Flex30, Flex20 and Flex10 differ from 1 here, and Flex10's 0.48333 sits
            // slightly above Flex20's 0.48.
            cp.PuestoPorProductoBase.Add(ProdutosBase.Empresarial, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Ninguno, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Industrias, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Comercios, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Framework, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.FrameworkSinMesaDeAyuda, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Flex30EmpresRenov, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Flex30, 0.75m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Flex20, 0.48m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.Flex10, 0.48333m);

            // ProductoBase keeps factor 1 in both combinable tables, while each other product gets
            // its own amount factor here and a flat 0.50 in PuestoPorProductoCombinable.
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.ProductoBase, 1m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.Mantenimiento, 0.32m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.Calidad, 0.28m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.Ubicaciones, 0.24m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.Servicios, 0.11m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.BPM, 0.25m);

            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.ProductoBase, 1m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.Mantenimiento, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.Calidad, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.Ubicaciones, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.Servicios, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.BPM, 0.50m);

            // The three purchase values are set after the tables. CompraProductoAdicionalMayor
            // starts at zero here and only becomes non-zero in the next version.
            cp.CompraInicialCombinada = 0.50m;

            cp.CompraProductoAdicionalMenor = 0.25m;

            cp.CompraProductoAdicionalMayor = 0.00m;

            return cp;
        }

        private static CoeficientesProductos GetCoefs201712(DateTime fecha)
        {
            // Builds a fresh baseline carrying this version's date, then overwrites eight table
            // entries and all three purchase values. The seeding in GetCoefs201704 ensures every
            // indexed key already exists.
            CoeficientesProductos cp = GetCoefs201704(fecha);

            cp.MonoPorProductoBase[ProdutosBase.FrameworkSinMesaDeAyuda] = 0.60m;
            cp.MonoPorProductoBase[ProdutosBase.Flex30EmpresRenov] = 0.40m;
            cp.MonoPorProductoBase[ProdutosBase.Flex30] = 0.15m;

            cp.PuestoPorProductoBase[ProdutosBase.Flex30] = 0.45m;

            cp.MonoPorProductoBase[ProdutosBase.Flex20] = 0.10m;

            cp.PuestoPorProductoBase[ProdutosBase.Flex20] = 0.10m;

            cp.MonoPorProductoBase[ProdutosBase.Flex10] = 0.05m;

            cp.PuestoPorProductoBase[ProdutosBase.Flex10] = 0.10m;

            cp.CompraInicialCombinada = 0.40m;

            cp.CompraProductoAdicionalMenor = 0.15m;

            cp.CompraProductoAdicionalMayor = 0.10m;

            return cp;
        }

        private static CoeficientesProductos GetCoefs202103(DateTime fecha)
        {
            // Inherits every change from the previous version and alters only
            // MultaUpgradeCategoria and the two Gold factors; Plus stays at 1.
            CoeficientesProductos cp = GetCoefs201712(fecha);

            cp.MultaUpgradeCategoria = 1.45m;
            cp.BasePorCategoria[Categoria.Gold] = 1.394231m;
            cp.PuestoPorCategoria[Categoria.Gold] = 1.45m;

            return cp;
        }

        public override IReadOnlyCollection<CoeficientesProductos> List { get; } = GetCoeficientes();

        /// <summary>
        /// Returns a fixed value for every date, independent of which coefficient version Fecha
        /// selects.
        /// </summary>
        public decimal CoeficienteStock => 0.0072451167912826754767286849m;
    }
}
