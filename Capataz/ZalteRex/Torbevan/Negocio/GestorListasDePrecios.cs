/*
 * Assembles the price list for one date: one row per non-combination product, one row per
 * accessory, two fixed upgrade rows and two extra items. Every price comes from a single
 * GestorPrecios built with the same date, so all rows share the base price, coefficients and
 * percentages it loads once. Product rows price 1, 2, 3, 5, 10, 15 and 20 seats plus a full seat
 * and a five-seat pack, then derive upgrade prices from those figures. GetListaDePrecios gathers
 * the four sections in order.
 */
namespace ZalteRex.Torbevan.Negocio
{
    using Datos;
    using Modelo;
    using Modelo.ListaDePrecios;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GestorListasDePrecios: Gestor
    {

        readonly CrudAccesorios crudAcce = new();
        public GestorPrecios GesPrecios { get; }

        public GestorListasDePrecios(DateTime fecha) : base(fecha)
        {
            // Built with this manager's date so that prices and rows refer to the same pricing
            // date.
            GesPrecios = new(fecha);
        }
        private IReadOnlyCollection<RenglonProductoListaDePrecios> Get01RenglonesProductos()
        {
            List<RenglonProductoListaDePrecios> renglones = new();

            foreach (Producto producto in GestorProductos.GetProductos().Where(p => !p.EsCombinacion))
            {

                RenglonProductoListaDePrecios renglon = new(this.FechaPrecios, producto)
                {
                    Mono = GesPrecios.GetPrecioProducto(producto, 1),
                    Multi02P = GesPrecios.GetPrecioProducto(producto, 2),
                    Multi03P = GesPrecios.GetPrecioProducto(producto, 3),
                    Multi05P = GesPrecios.GetPrecioProducto(producto, 5),
                    Multi10P = GesPrecios.GetPrecioProducto(producto, 10),
                    Multi15P = GesPrecios.GetPrecioProducto(producto, 15),
                    Multi20P = GesPrecios.GetPrecioProducto(producto, 20),
                    Puesto = GesPrecios.GetPrecioPuestoFull(producto),
                    Pack5P = GesPrecios.GetPrecioPack5P(producto)
                };

                // An upgrade costs the price gap between two seat counts times a penalty
                // coefficient. Going from 1 to 3 seats has its own coefficient, while both
                // one-step upgrades share MultaUpgradeMulti. For example, Mono 100, Multi02P 170
                // and a coefficient of 1.2 give Upg1a2P = 70 × 1.2 = 84.
                renglon.Upg1a2P = (renglon.Multi02P - renglon.Mono) * GesPrecios.Coefs.MultaUpgradeMulti;
                renglon.Upg1a3P = (renglon.Multi03P - renglon.Mono) * GesPrecios.Coefs.MultaUpgrade3P;
                renglon.Upg2a3P = (renglon.Multi03P - renglon.Multi02P) * GesPrecios.Coefs.MultaUpgradeMulti;
                renglones.Add(renglon);
            }
            return renglones.AsReadOnly();
        }

        private IReadOnlyCollection<RenglonUpgrade> Get03Upgrades()
        {
            return new List<RenglonUpgrade>
            {
                new RenglonUpgrade("Cddhh", "Upgrade en la misma Categoría (% sobre Dif valor entre deseado y actual)", 25),
                new RenglonUpgrade("CUGPS", "Upgrade de Categoría PLUS a GOLD (% sobre valor del PLUS)", 45),
            }.AsReadOnly();
        }
        
        private IReadOnlyCollection<RenglonExtra> Get04Extras()
        {
            return new List<RenglonExtra>
            {
                GetRenglonLlave(),
                GetRenglonUnidadStock(),
            }.AsReadOnly();
        }
        /// <summary>
        /// Each accessory row carries the percentage for the accessory's own term and the annual
        /// reference percentage that GestorPrecios picks by type.
        /// </summary>
        public IReadOnlyCollection<RenglonAccesorioListaDePrecios> Get02RenglonesAccesorios()
        {
            return crudAcce.List.Select(a => new RenglonAccesorioListaDePrecios(this.FechaPrecios, a, GesPrecios.GetPorcentaje(a), GesPrecios.GetPorcentajeBaseAnual(a))).ToList().AsReadOnly();
        }
        public ListaDePrecios GetListaDePrecios()
        {
            return new ListaDePrecios(this.FechaPrecios,
                                  Get01RenglonesProductos(),
                                  Get02RenglonesAccesorios(),
                                  Get03Upgrades(),
                                  Get04Extras()
        );
        }
        public RenglonExtra GetRenglonLlave()
        {
            return new("CLLPR", "Llave Física de Protección", GesPrecios.GetPrecioLlave());
        }

        public RenglonExtra GetRenglonUnidadStock()
        {
            return new("CZSTK", "Unidad de Stock de Capataz", GesPrecios.GetPrecioStock());
        }
    }
}
