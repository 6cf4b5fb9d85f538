/*
 * Maps a customer's delivery address to table CZDIRECCION_ENTREGA through ColumnaDb attributes.
 * Id, Codigo and CodigoCliente carry identifier positions 0, 1 and 2. The boolean Habitual is
 * stored as an "S"/"N" string column. Equality uses only the address code together with the
 * customer code.
 */
namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Attributes;
    using CAPATAZ.Modelo.Base;
    using CAPATAZ.Modelo.Base.EntityFramework;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Modelo para representar la misma estructura en la tabla CZDIRECCION_ENTREGA
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class DireccionDeEntrega :  BaseEntityTg, IEquatable< DireccionDeEntrega >
    {
        public DireccionDeEntrega()
        {
            NomTablaVista = "CZDIRECCION_ENTREGA";
        }

        /// <summary>
        /// First identifier and first display label.
        /// </summary>
        [ColumnaDb("id_direccion_entrega")]
        [Identificador(0)]
        [RotuloId(0)]
        override public int Id { get; set; }
        [ColumnaDb("cod_direccion_entrega")]
        [Identificador(1)]
        [MaxLength(40)]
        public string Codigo { get; set; }
        /// <summary>
        /// Holds the customer's string code, the key of Cliente, and acts as the foreign key for
        /// the Cliente navigation property.
        /// </summary>
        [ColumnaDb("cod_cliente")]
        [Identificador(2)]
        [ForeignKey( "Cliente" )]
        public string CodigoCliente { get; set; }
        public virtual Cliente Cliente { get; set; }
        [ColumnaDb("direccion")]
        [RotuloId(1)]
        [MaxLength(200)]
        public string Direccion { get; set; }
        [ColumnaDb("localidad")]
        [MaxLength(100)]
        public string Localidad { get; set; }
        [ColumnaDb("codigo_postal")]
        [MaxLength(10)]
        public string CodigoPostal { get; set; }
        /// <summary>
        /// Only the exact value "S" reads as true; null, "N" and "s" all read false. The setter
        /// always writes "S" or "N".
        /// </summary>
        [NotMapped]
        public bool Habitual { get { return HabitualSN == "S" ;
            } set { HabitualSN = value ? "S" : "N"; } }
        /// <summary>
        /// This is the persisted form of Habitual. It is hidden from property grids so it gets
        /// edited through Habitual.
        /// </summary>
        [ColumnaDb("habitual")]
        [Browsable(false)]
        [MaxLength(1)]
        public string HabitualSN { get; set; }
        /// <summary>
        /// No hay columna de la tabla CZDIRECCION_ENTREGA para esta propiedad.
        /// </summary>
        [ColumnaDb( "_#_@_NoMapeableEnDB_@_#_" )]
        public bool Habilitada { get; set; }
        /// <summary>
        /// A navigation property, but it carries a ColumnaDb column name for the province code.
        /// </summary>
        [ColumnaDb("cod_provincia")]
        public virtual Provincia Provincia { get; set; }

        /// <summary>
        /// Id is ignored, so two rows with different Id but the same code and customer are equal.
        /// other is dereferenced without a check and must not be null.
        /// </summary>
        public bool Equals(DireccionDeEntrega other)
        {
            return Codigo == other.Codigo && CodigoCliente == other.CodigoCliente;
        }
    }
}
