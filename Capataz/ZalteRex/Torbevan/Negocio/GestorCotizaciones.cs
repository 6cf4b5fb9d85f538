/*
 * Builds quotes as lists of lines, using the price-list manager and its price manager, both
 * created in the constructor from the same date. A new-product quote expands the product's
 * combination, charges the most expensive product fully and gives joint-purchase discounts on the
 * rest. It then adds a subtotal, the key line and the lines for the initial update period. An
 * update quote maps the contract state to an accessory type and adds one numbered alternative per
 * matching accessory. For every block, the quote's detail grade decides whether price and discount
 * lines stay separate or are folded into one principal line.
 */
using ZalteRex.Torbevan.Modelo;
using ZalteRex.Torbevan.Modelo.Bases;
using ZalteRex.Torbevan.Modelo.Cotizaciones;
using ZalteRex.Torbevan.Modelo.Enums;
using ZalteRex.Torbevan.Modelo.ListaDePrecios;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalteRex.Torbevan.Negocio
{
    public class GestorCotizaciones : Gestor
    {
        #region CONSTRUCTOR

        public GestorCotizaciones(DateTime fecha) : base(fecha)
        {
            // GesPrecios is read from GesLisPre rather than built separately, so later lookups go
            // through the price-list manager's price manager.
            GesLisPre = new GestorListasDePrecios(fecha);
            GesPrecios = GesLisPre.GesPrecios;
        }

        #endregion CONSTRUCTOR

        #region COTIZACION

        /// <summary>
        /// Maximo appends product and discount lines unchanged, Medio folds the product lines into
        /// one principal line and keeps discounts separate, and Minimo folds both into one line;
        /// any other grade throws.
        /// </summary>
        private static void AddRenglonesDeDetalle(Cotizacion cotiz, List<RenglonCotiz> renglones,
            List<RenglonCotiz> renglonesDeProducto, IEnumerable<RenglonCotiz> renglonesDescuentos,
            BaseKeyCodigo productoOrAccesorio)
        {
            switch (cotiz.Detalle)
            {
                case GradoDeDetalle.Maximo:
                    renglones.AddRange(renglonesDeProducto);
                    renglones.AddRange(renglonesDescuentos);
                    break;

                case GradoDeDetalle.Medio:
                    AddRenglonPrincipal(cotiz, renglones, renglonesDeProducto, productoOrAccesorio);
                    renglones.AddRange(renglonesDescuentos);
                    break;

                case GradoDeDetalle.Minimo:
                    // Mutates the caller's product list so the principal line also absorbs the
                    // discounts; every caller passes a list it has just built.
                    renglonesDeProducto.AddRange(renglonesDescuentos);
                    AddRenglonPrincipal(cotiz, renglones, renglonesDeProducto, productoOrAccesorio);
                    break;

                default:
                    throw new ArgumentOutOfRangeException($"Valor {cotiz.Detalle} de la Enum {nameof(GradoDeDetalle)} no contemplado en {nameof(AddRenglonesDeDetalle)}");
            }
        }

        /// <summary>
        /// Uses the first line as the model for the whole block and adds nothing when the list is
        /// empty; the new line's amount is always the sum of every line's Importe.
        /// </summary>
        private static void AddRenglonPrincipal(Cotizacion cotiz, List<RenglonCotiz> renglones,
            List<RenglonCotiz> renglonesDetMax, BaseKeyCodigo productoOrAccesorio)

        {
            RenglonCotiz renglonPpal = renglonesDetMax.FirstOrDefault();
            if (renglonPpal == null)
            {
                return;
            }
            if (renglonPpal.Tipo == TiposRenglonesCotiz.Producto)
            {
                renglones.Add(new RenglonCotiz(productoOrAccesorio, renglonPpal.Cantidad,
                    renglonesDetMax.Sum(r => r.Importe), renglonPpal.ValorProducto, cotiz.Puestos));
            }
            else
            {
                decimal valorBase = renglonPpal.Precio;
                // The percentage is recomputed so that, applied to the first line's Precio, it
                // gives the block total: Precio 1000 and lines summing to 150 give pDto 15.
                decimal pDto = renglonesDetMax.Sum(r => r.Importe) / valorBase * 100;

                renglones.Add(new RenglonCotiz(productoOrAccesorio, pDto, valorBase));
            }
        }

        /// <summary>
        /// Takes every update accessory of the licence's update type whose plazo is at least the
        /// quote's, and turns each into its own numbered alternative priced on the product's value
        /// for the quoted seats.
        /// </summary>
        private IEnumerable<RenglonCotiz> GenRenglonesActualizacion(Cotizacion cotiz, LicenciaCotizable licencia)
        {

            decimal valorProducto = GesPrecios.GetValorProducto(cotiz.Producto, cotiz.Puestos);
            List<RenglonCotiz> renglonesCotiz = new List<RenglonCotiz>();

            List<RenglonAccesorioListaDePrecios> accesorios = GesLisPre.Get02RenglonesAccesorios()
                .Where(r => r.Accesorio.Tipo == licencia.TipoActualizacion
                         && r.Accesorio.Plazo >= cotiz.Plazo).ToList();

            int i = 0;
            accesorios.ForEach(ra => {
                                // The counter increases for every accessory, including those that
                                // later produce no lines, so alternative labels can skip numbers.
                                i++;
                                decimal pDtoCostoBase = ra.CostoContratacionAñoAño;
                                List<RenglonCotiz> renglonesDePrecios = new List<RenglonCotiz>();
                                if (pDtoCostoBase != decimal.Zero)
                                {
                                    renglonesDePrecios.Add(new RenglonCotiz(ra.Accesorio, pDtoCostoBase, valorProducto));
                                }
                                // CostoContratacionAñoAño acts as a percentage of the product
                                // value: a value of 2000 and 25 give 500.
                                decimal importeActualizacion = valorProducto * pDtoCostoBase / 100;
                                // When the amount is zero, whether from a zero percentage or a
                                // zero product value, the accessory adds no lines at all.
                                if (importeActualizacion != decimal.Zero)
                                {
                                    List<RenglonCotiz> renglonesDeDetalles = new List<RenglonCotiz>();
                                    if (ra.PorcentajeAhorro != decimal.Zero)
                                    {
                                        renglonesDeDetalles.Add(new RenglonCotiz(TiposRenglonesCotiz.DescuentoPorActualizacionExtendida, ra.PorcentajeAhorro, importeActualizacion));
                                    }
                                    List<RenglonCotiz> renglonesAlternativa = new List<RenglonCotiz>();
                                    AddRenglonesDeDetalle(cotiz, renglonesAlternativa, renglonesDePrecios, renglonesDeDetalles, ra.Accesorio);
                                    // The alternative total appears at Maximo always, at Medio
                                    // only when a saving line exists, and never at Minimo, where
                                    // the block is already a single line. It sums the lines before
                                    // it is added, so it does not count itself.
                                    if (cotiz.Detalle == GradoDeDetalle.Maximo ||
                                        (ra.PorcentajeAhorro != decimal.Zero && cotiz.Detalle == GradoDeDetalle.Medio))
                                    {
                                        renglonesAlternativa.Add(new RenglonCotiz(TiposRenglonesCotiz.Alternativa, renglonesAlternativa.Sum(r => r.Importe), $"{i}"));
                                    }
                                    renglonesCotiz.AddRange(renglonesAlternativa);
                                }
            });

            return renglonesCotiz;
        }

        /// <summary>
        /// Unlike updates, the plazo must match exactly, and First throws when the price list has
        /// no initial-expiry accessory for that plazo. No alternative total is added here.
        /// </summary>
        private IEnumerable<RenglonCotiz> GenRenglonesPeriodoActualizacionInicial(Cotizacion cotiz)
        {
            List<RenglonCotiz> renglonesCotiz = new List<RenglonCotiz>();
            RenglonAccesorioListaDePrecios ra1 = GesLisPre.Get02RenglonesAccesorios().First(r => r.Accesorio.Tipo == TiposDeAccesorios.VencimientoInicial &&
                                                                        r.Accesorio.Plazo == cotiz.Plazo);

            decimal valorProducto = GesPrecios.GetValorProducto(cotiz.Producto, cotiz.Puestos);
            decimal pDtoCostoBase = ra1.CostoContratacionAñoAño; 
            decimal importeActualizacion = valorProducto * pDtoCostoBase / 100;

            List<RenglonCotiz> renglonesDePrecios = new List<RenglonCotiz>();
            if (pDtoCostoBase != decimal.Zero)
            {
                renglonesDePrecios.Add(new RenglonCotiz(ra1.Accesorio, pDtoCostoBase, valorProducto));
            }

            List<RenglonCotiz> renglonesDeDetalles = new List<RenglonCotiz>();
            // The saving line depends only on a non-zero amount, so it can be added with a zero
            // PorcentajeAhorro.
            if (importeActualizacion != decimal.Zero)
            {
                renglonesDeDetalles.Add(new RenglonCotiz(TiposRenglonesCotiz.DescuentoPorActualizacionExtendida, ra1.PorcentajeAhorro, importeActualizacion));
            }

            AddRenglonesDeDetalle(cotiz, renglonesCotiz, renglonesDePrecios, renglonesDeDetalles, ra1.Accesorio);

            return renglonesCotiz;
        }

        /// <summary>
        /// Requires a non-empty list whose first product is the one with the highest single-seat
        /// price; that product is charged at full value with no discount lines.
        /// </summary>
        private IEnumerable<RenglonCotiz> GenRenglonesProductoCaro(Cotizacion cotiz, IEnumerable<Producto> productosOrdenadosPorPrecioMono)
        {
            List<RenglonCotiz> renglonesCotiz = new List<RenglonCotiz>();
            List<RenglonCotiz> renglonesDePrecios = new List<RenglonCotiz>();
            Producto productoOrden1 = productosOrdenadosPorPrecioMono.First();

            decimal valorS1 = GesLisPre.GesPrecios.GetValorProducto(productoOrden1, cotiz.Puestos);
            decimal precioS1 = GesLisPre.GesPrecios.GetPrecioProducto(productoOrden1, cotiz.Puestos);

            renglonesDePrecios.Add(new RenglonCotiz(productoOrden1, 1, valorS1, valorS1, cotiz.Puestos));
            // The gap between value and price for the quoted seats is shown as free seats by
            // volume: value 1000 and price 800 give a 200 line.
            decimal importeGratisPuestos = valorS1 - precioS1;
            if (importeGratisPuestos != decimal.Zero)
            {
                renglonesDePrecios.Add(new RenglonCotiz(TiposRenglonesCotiz.PuestosGratisPorVolumen, GestorPrecios.GetPuestosGratisPorVolumenDeCompra(cotiz.Puestos), importeGratisPuestos));
            }
            AddRenglonesDeDetalle(cotiz, renglonesCotiz, renglonesDePrecios, new List<RenglonCotiz>(), productoOrden1);
            return renglonesCotiz;
        }

        /// <summary>
        /// Handles every product after the first; each one gets up to two free-seat lines and
        /// always one joint-purchase discount line.
        /// </summary>
        private IEnumerable<RenglonCotiz> GenRenglonesProductosBaratos(Cotizacion cotiz, IEnumerable<Producto> productosOrdenadosPorPrecioMono)
        {
            List<RenglonCotiz> renglones = new List<RenglonCotiz>();

            productosOrdenadosPorPrecioMono.Skip(1).ToList().ForEach(p => {
                List<RenglonCotiz> renglonesDePrecios = new List<RenglonCotiz>();
                // The joint price charges at most the capped number of seats: with 10 seats and a
                // limit of 3, the price for 3 seats is used.
                byte puestosMin = Math.Min(cotiz.Puestos, GestorPrecios.LimiteDePuestosACobrarXCompraConjunta);
                decimal precioConjuntoSiguiente = GesLisPre.GesPrecios.GetPrecioProducto(p, puestosMin);

                decimal valorS2 = GesLisPre.GesPrecios.GetValorProducto(p, cotiz.Puestos);
                renglonesDePrecios.Add(new RenglonCotiz(p, 1, valorS2, valorS2, cotiz.Puestos));

                decimal precioS2 = GesLisPre.GesPrecios.GetPrecioProducto(p, cotiz.Puestos);
                decimal importeGratisPuestos = valorS2 - precioS2;
                if (importeGratisPuestos != decimal.Zero)
                {
                    renglonesDePrecios.Add(new RenglonCotiz(TiposRenglonesCotiz.PuestosGratisPorVolumen, GestorPrecios.GetPuestosGratisPorVolumenDeCompra(cotiz.Puestos), importeGratisPuestos));
                }

                // The second gap, from the full-seat price down to the capped joint price, is
                // shown as free seats by joint purchase.
                importeGratisPuestos = precioS2 - precioConjuntoSiguiente;
                if (importeGratisPuestos != decimal.Zero)
                {
                    renglonesDePrecios.Add(new RenglonCotiz(TiposRenglonesCotiz.PuestosGratisPorCompraConjunta, GestorPrecios.GetPuestosGratisCompraConjunta(cotiz.Puestos), importeGratisPuestos));
                }

                List<RenglonCotiz> renglonesDeDetalles = new List<RenglonCotiz> {
                        new RenglonCotiz(TiposRenglonesCotiz.DescuentoPorCompraConjunta, Math.Round((GesLisPre.GesPrecios.Coefs.CompraInicialCombinada * 100), 0), precioConjuntoSiguiente)};

                AddRenglonesDeDetalle(cotiz, renglones, renglonesDePrecios, renglonesDeDetalles, p);
            });

            return renglones;
        }

        private IEnumerable<RenglonCotiz> GenRenglonesProductosNuevos(Producto producto, Cotizacion cotiz)
        {
            List<RenglonCotiz> renglonesCotiz = new List<RenglonCotiz>();
            IEnumerable<Producto> productosOfCombinacion = GestorProductos.GetProductosFromCombinacion(producto);
            GestorPrecios gesPrecio = GesLisPre.GesPrecios;
            // Orders the combination's products by single-seat price, highest first, so the most
            // expensive one is charged fully; ToDictionary throws if the combination lists a
            // product twice.
            List<Producto> productosOrdenadosPorPrecioMono = productosOfCombinacion.ToDictionary(p => p, p => gesPrecio.GetPrecioProducto(p, 1)).OrderByDescending(pp => pp.Value).Select(p => p.Key).ToList();
            renglonesCotiz.AddRange(GenRenglonesProductoCaro(cotiz, productosOrdenadosPorPrecioMono));
            renglonesCotiz.AddRange(GenRenglonesProductosBaratos(cotiz, productosOrdenadosPorPrecioMono));
            return renglonesCotiz;
        }

        internal Cotizacion GetActualizacion(LicenciaCotizable licencia, Plazos plazo, GradoDeDetalle detalle)
        {
            Cotizacion cotiz = new Cotizacion(FechaPrecios, licencia.Producto, licencia.Puestos, plazo, detalle);
            List<RenglonCotiz> renglonesActualizaciones = GenRenglonesActualizacion(cotiz, licencia).ToList();
            if (renglonesActualizaciones.Any())
            {
                cotiz.Renglones.AddRange(renglonesActualizaciones);
            }
            return cotiz;
        }

        /// <summary>
        /// Returns null when the product cannot be resolved.
        /// </summary>
        public Cotizacion GetActualizacion(ProductoCotizable productoCotizable, GradoDeDetalle detalle)
        {
            Producto producto = GestorProductos.GetProductoFromCotizable(productoCotizable);
            if (producto == null)
            {
                return null;
            }

            LicenciaCotizable licencia;

            // Expired over a year maps to ActualizaciónCaída, expired under a year to
            // Actualización, and up to date to Extensión. Any other state falls back to
            // SoporteSinVersiones.
            switch(productoCotizable.Estado)
            {
                case EstadoContrato.VencidoHaceMásDe1Año:
                    licencia = new LicenciaCotizable(producto, productoCotizable.Puestos, TiposDeAccesorios.ActualizaciónCaída);
                    break;

                case EstadoContrato.VencidoHaceMenosDe1Año:
                    licencia = new LicenciaCotizable(producto, productoCotizable.Puestos, TiposDeAccesorios.Actualización);
                    break;

                case EstadoContrato.Actualizado:
                    licencia = new LicenciaCotizable(producto, productoCotizable.Puestos, TiposDeAccesorios.Extensión);
                    break;

                default:
                    licencia = new LicenciaCotizable(producto, productoCotizable.Puestos, TiposDeAccesorios.SoporteSinVersiones);
                    break;
            }

            return GetActualizacion(licencia, productoCotizable.Plazo, detalle);
        }

        /// <summary>
        /// Returns null when the product cannot be resolved; otherwise uses the cotizable's seats
        /// and plazo.
        /// </summary>
        public Cotizacion GetCotizacionNuevo(ProductoCotizable productoCotizable, GradoDeDetalle detalle)
        {
            Producto producto = GestorProductos.GetProductoFromCotizable(productoCotizable);
            if (producto == null)
            {
                return null;
            }

            return GetCotizacionNuevo(producto, productoCotizable.Puestos, productoCotizable.Plazo, detalle);
        }

        public Cotizacion GetCotizacionNuevo(Producto producto, byte puestos, Plazos plazo, GradoDeDetalle detalle)
        {
            Cotizacion cotiz = new Cotizacion(FechaPrecios, producto, puestos, plazo, detalle);

            cotiz.Renglones.AddRange(GenRenglonesProductosNuevos(producto, cotiz));

            // The subtotal captures cotiz.Total at this point, so it must come after the product
            // lines and before the key and update lines.
            cotiz.Renglones.Add(new RenglonCotiz(TiposRenglonesCotiz.SubTotal, cotiz.Total));

            cotiz.Renglones.Add(new RenglonCotiz(GesLisPre.GetRenglonLlave()));

            // The update block is built after the product lines, and a second subtotal is added
            // before it only when the block produced lines.
            List<RenglonCotiz> renglonesActualizaciones = GenRenglonesPeriodoActualizacionInicial(cotiz).ToList();
            if (renglonesActualizaciones.Any())
            {
                cotiz.Renglones.Add(new RenglonCotiz(TiposRenglonesCotiz.SubTotal, cotiz.Total));
                cotiz.Renglones.AddRange(renglonesActualizaciones);
            }
            return cotiz;
        }

        #endregion COTIZACION

        #region GESTORES

        public GestorListasDePrecios GesLisPre { get; }

        public GestorPrecios GesPrecios { get; }

        #endregion GESTORES
    }
}
