/*
 * Holds a sales profile for the voucher generator. It bundles the voucher books for delivery
 * notes, orders and invoices, the warehouse, the carrier, five legends and sales defaults. It is
 * an importable entity with no column attributes. Equality uses only Codigo, through the base
 * class CompararCon.
 */
namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Modelo.Base;
    using CAPATAZ.Modelo.STK;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Perfil de venta para las facturas, pedidos y remitos en el
    /// generador de comprobantes.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PerfilDeVenta: EntidadImportable< PerfilDeVenta >, IEquatable< PerfilDeVenta >
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public TalonarioDeVenta TalonarioRemitoVenta { get; set; }
        public TalonarioDeVenta TalonarioPedido { get; set; }
        public TalonarioDeVenta TalonarioFactura { get; set; }
        public Deposito Deposito { get; set; }
        public Transporte Transporte { get; set; }
        public string Leyenda1 { get; set; }
        public string Leyenda2 { get; set; }
        public string Leyenda3 { get; set; }
        public string Leyenda4 { get; set; }
        public string Leyenda5 { get; set; }
        public string Vendedor { get; set; }
        public string CondicionDeVenta { get; set; }
        public bool ComprometeStock { get; set; }
        /// <summary>
        /// The accounting model and the price list are held as plain integer numbers, not as
        /// related objects.
        /// </summary>
        public int AsientoModelo { get; set; }
        public int ListaDePrecios { get; set; }

        /// <summary>
        /// The predicate compares codes with string ==, which is ordinal and case-sensitive.
        /// </summary>
        public bool Equals(PerfilDeVenta other)
        {
            return CompararCon(other, o => this.Codigo == o.Codigo);
        }
    }
}
