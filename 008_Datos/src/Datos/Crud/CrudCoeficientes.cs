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

            cp.BasePorCategoria.Add(Categoria.Yacimiento, 1.00m);
            cp.BasePorCategoria.Add(Categoria.YacimientoMejorado, 1.25m);

            cp.PuestoPorCategoria.Add(Categoria.Yacimiento, 1.00m);
            cp.PuestoPorCategoria.Add(Categoria.YacimientoMejorado, 1.30m);

            cp.MonoPorProductoBase.Add(ProdutosBase.Aceite, 1m);
            cp.MonoPorProductoBase.Add(ProdutosBase.GasNatural, 1m);
            cp.MonoPorProductoBase.Add(ProdutosBase.TcpCrudo, 0.90m);
            cp.MonoPorProductoBase.Add(ProdutosBase.GasDividido, 0.85m);
            cp.MonoPorProductoBase.Add(ProdutosBase.GasCilindro3kg, 0.80m);
            cp.MonoPorProductoBase.Add(ProdutosBase.GasCilindro10kg, 0.70m);
            cp.MonoPorProductoBase.Add(ProdutosBase.PlataFundida, 0.44m);
            cp.MonoPorProductoBase.Add(ProdutosBase.SonidoSideScan, 0.30m);
            cp.MonoPorProductoBase.Add(ProdutosBase.BarrilCerveza, 0.18m);
            cp.MonoPorProductoBase.Add(ProdutosBase.BarrilCervezaDivido, 0.15m);

            cp.PuestoPorProductoBase.Add(ProdutosBase.Aceite, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.GasNatural, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.TcpCrudo, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.GasDividido, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.GasCilindro3kg, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.GasCilindro10kg, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.PlataFundida, 1m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.SonidoSideScan, 0.75m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.BarrilCerveza, 0.48m);
            cp.PuestoPorProductoBase.Add(ProdutosBase.BarrilCervezaDivido, 0.48333m);

            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.ConstruccionesTubulares, 1m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.UsoDeAlmacen, 0.32m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.EnsamblePlataformaPetrolera, 0.28m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.InspeccionElectrica, 0.24m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.SistemarGas, 0.11m);
            cp.MonoPorProductoCombinable.Add(ProdutosCombinables.SonidografoSideScan, 0.25m);

            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.ConstruccionesTubulares, 1m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.UsoDeAlmacen, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.EnsamblePlataformaPetrolera, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.InspeccionElectrica, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.SistemarGas, 0.50m);
            cp.PuestoPorProductoCombinable.Add(ProdutosCombinables.SonidografoSideScan, 0.50m);

            cp.CompraInicialCombinada = 0.50m;

            cp.CompraProductoAdicionalMenor = 0.25m;

            cp.CompraProductoAdicionalMayor = 0.00m;

            return cp;
        }

        private static CoeficientesProductos GetCoefs201712(DateTime fecha)
        {
            CoeficientesProductos cp = GetCoefs201704(fecha);

            cp.MonoPorProductoBase[ProdutosBase.GasCilindro10kg] = 0.60m;
            cp.MonoPorProductoBase[ProdutosBase.PlataFundida] = 0.40m;
            cp.MonoPorProductoBase[ProdutosBase.SonidoSideScan] = 0.15m;

            cp.PuestoPorProductoBase[ProdutosBase.SonidoSideScan] = 0.45m;

            cp.MonoPorProductoBase[ProdutosBase.BarrilCerveza] = 0.10m;

            cp.PuestoPorProductoBase[ProdutosBase.BarrilCerveza] = 0.10m;

            cp.MonoPorProductoBase[ProdutosBase.BarrilCervezaDivido] = 0.05m;

            cp.PuestoPorProductoBase[ProdutosBase.BarrilCervezaDivido] = 0.10m;

            cp.CompraInicialCombinada = 0.40m;

            cp.CompraProductoAdicionalMenor = 0.15m;

            cp.CompraProductoAdicionalMayor = 0.10m;

            return cp;
        }

        private static CoeficientesProductos GetCoefs202103(DateTime fecha)
        {
            CoeficientesProductos cp = GetCoefs201712(fecha);

            cp.MultaUpgradeCategoria = 1.45m;
            cp.BasePorCategoria[Categoria.YacimientoMejorado] = 1.394231m;
            cp.PuestoPorCategoria[Categoria.YacimientoMejorado] = 1.45m;

            return cp;
        }

        public override IReadOnlyCollection<CoeficientesProductos> List { get; } = GetCoeficientes();

        public decimal CoeficienteStock => 0.0072451167912826754767286849m;
    }
}
