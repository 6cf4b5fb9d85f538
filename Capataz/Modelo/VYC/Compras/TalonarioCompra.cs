/*
 * Purchase talonario: it pins Modulo to Compras and maps its key to the talonario column. It also
 * adds a one-character voucher type, a five-character branch code, and a nullable EditaNumero
 * flag.
 */
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.VYC.Compras
{
    [System.Runtime.InteropServices.ClassInterface(
        System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TalonarioDeCompra : TalonarioMovTg
    {
        /// <summary>
        /// Key for the talonario, referenced by OrdenDeCompra.NumeroDeTalonario.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key()]
        [Attributes.ColumnaDb("talonario")]
        [Attributes.Identificador(0)]
        [Attributes.RotuloId(1)]
        public override int Codigo { get; set; }

        [Attributes.ColumnaDb("tipo_comp")]
        [System.ComponentModel.DataAnnotations.MaxLength(1)]
        public string Tipo { get; set; }
        public override ModulosTg Modulo => ModulosTg.Compras;

        [Attributes.ColumnaDb("sucursal")]
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        public string NroPuntoDeVenta { get; set; }

        /// <summary>
        /// Nullable, so null stands apart from both true and false; it carries the same ColumnaDb
        /// marker as AutorizaOrdenCompra.
        /// </summary>
        [Attributes.ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public bool? EditaNumero { get; set; }
    }

}
