/*
 * Serves product and accessory lookups from two CRUD stores and expands a product into its
 * combinable set. Both stores are created once, when the class is first used, and every call
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalteRex.Torbevan.Negocio
{
    using System.Collections.Generic;
    using ZalteRex.Torbevan.Datos;
    using ZalteRex.Torbevan.Modelo;
    using ZalteRex.Torbevan.Modelo.Enums;
    using CAPATAZ.Modelo.Infraestructura;

    public static class GestorProductos
    {
        private static readonly CrudAccesorios crudAcce = new CrudAccesorios();
        private static readonly CrudProductos crudProd = new CrudProductos();
        private static void AgregaProductoCombinable(Producto producto, ProdutosCombinables productoCombinable, HashSet<Producto> productos)
        {
            // The bitwise test treats the enum as flags. Within the category, First takes the
            // product whose flags equal exactly this one value, and throws if there is none.
            if ((producto.ProdutosCombinables & productoCombinable) != 0)
                productos.Add(crudProd.List.First(p => p.Categoria == producto.Categoria && (p.ProdutosCombinables == productoCombinable)));
        }
        public static IEnumerable<Accesorio> GetAccesorios()
        {
            return crudAcce.List;
        }
        public static Producto GetProducto(string codigo)
        {
            return crudProd.Get(codigo);
        }
        public static Producto GetProducto(string codigo, IReadOnlyCollection<ProcesoCz> procesosFlex)
        {
            return crudProd.Get(codigo, procesosFlex);
        }
        public static Producto GetProductoFromCotizable(ProductoCotizable productoCotizable)
        {
            Producto producto = (Producto)productoCotizable;

            return crudProd.Get(producto);
        }
        public static IEnumerable<Producto> GetProductos()
        {
            return crudProd.List;
        }
        public static IEnumerable<Producto> GetProductosFromCombinacion(Producto producto)
        {
            // The HashSet drops duplicates, so a product found both as the base and through a flag
            // appears once.
            HashSet<Producto> productos = new HashSet<Producto>();
            // Requiring ProductoBase above zero means a product with zero there gets no base
            // entry.
            Producto productoBase = crudProd.List.FirstOrDefault(p => p.Categoria == producto.Categoria && p.ProductoBase > 0 && p.ProductoBase == producto.ProductoBase);
            if (productoBase != null)
                productos.Add(productoBase);
            foreach (ProdutosCombinables productoCombinable in Enum.GetValues(typeof(ProdutosCombinables)).Cast<ProdutosCombinables>())
            {
                // Only enum values numerically above the ProductoBase member are expanded; that
                // member and lower values are skipped.
                if ((int)productoCombinable > (int)ProdutosCombinables.ProductoBase)
                    AgregaProductoCombinable(producto, productoCombinable, productos);
            }
            return productos;
        }
    }
}
