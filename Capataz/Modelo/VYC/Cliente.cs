/*
 * Maps a customer record to table CZGVA14: columns are named through ColumnaDb attributes, and
 * Entity Framework annotations drive the relational mapping. The constructor sets the table name.
 * The customer code is the key, the first identifier and the first display label. Equality rests
 * only on that code, through the base class CompararCon.
 */
namespace CAPATAZ.Modelo.VYC
{
    using CAPATAZ.Attributes;
    using CAPATAZ.Modelo.Base;
    using CAPATAZ.Modelo.Base.EntityFramework;
    using CAPATAZ.Modelo.VYC.Ventas;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Modelo para representar la misma estructura en la tabla CZGVA14
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Cliente : BaseEntityTg, IEquatable<Cliente>
    {
        /// <summary>
        /// Stores the table name in the NomTablaVista member inherited from BaseEntityTg.
        /// </summary>
        public Cliente()
        {
            NomTablaVista = "CZGVA14";
        }

        /// <summary>
        /// Id is overridden with the marker column name instead of a real column, because customers
        /// are identified by Codigo.
        /// </summary>
        [CAPATAZ.Attributes.ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        override public int Id { get; set; }
        /// <summary>
        /// Defaults to an empty string, so a new instance never holds a null code. It is also the
        /// value Equals compares.
        /// </summary>
        [Key]
        [ColumnaDb("cod_client")]
        [Identificador(0)]
        [RotuloId(1)]
        [MaxLength(10)]
        public string Codigo { get; set; } = "";
        [ColumnaDb("razon_soci")]
        [RotuloId(2)]
        public string Nombre { get; set; }
        [ColumnaDb("cuit")]
        public string Cuit { get; set; }
        /// <summary>
        /// NotMapped keeps Entity Framework from mapping these properties, while ColumnaDb still
        /// names a column for the attribute-based mapping.
        /// </summary>
        [NotMapped]
        [ColumnaDb("cod_categoria_iva")]
        public string CategoriaIva { get; set; } = "";
        [MaxLength(30)]
        public string Domicilio { get; set; }
        [MaxLength(8)]
        public string CodigoPostal { get; set; }
        [MaxLength(20)]
        public string Localidad { get; set; }
        /// <summary>
        /// Foreign key for the Provincia navigation property. It is nullable, so a customer may
        /// have no province.
        /// </summary>
        [ForeignKey("Provincia")]
        [Browsable(false)]
        public int? IdProvincia { get; set; }
        public virtual Provincia Provincia { get; set; }
        [MaxLength(2)]
        public string CodZona { get; set; }
        [MaxLength(30)]
        public string Telefono1 { get; set; }
        [MaxLength(30)]
        public string Telefono2 { get; set; }
        [ColumnaDb("porc_desc")]
        public decimal Bonificacion { get; set; }
        /// <summary>
        /// Until it is set, this holds the default char '\0'.
        /// </summary>
        [NotMapped]
        [ColumnaDb("letra_hab_comp")]
        public char LetraHabitualComprobante { get; set; }
        /// <summary>
        /// Starts as an empty HashSet, so addresses can be added without a null check.
        /// </summary>
        public virtual ICollection<DireccionDeEntrega> DireccionesDeEntrega { get; set; } = new HashSet<DireccionDeEntrega>();
        [NotMapped]
        [ColumnaDb("nro_lista")]
        public ListaDePrecios ListaPrecio
        {
            get;
            set;
        }
        [NotMapped]
        [ColumnaDb("cod_transp")]
        public Transporte Transporte { get; set; }
        [NotMapped]
        [ColumnaDb("sobre_iva")]
        public bool SobreIva { get; set; }
        [NotMapped]
        [ColumnaDb("publica_web_clientes")]
        public bool PublicaWebClientes { get; set; }

        /// <summary>
        /// The predicate compares codes with string ==, which is ordinal and case-sensitive: "A1"
        /// and "a1" are different customers.
        /// </summary>
        public bool Equals(Cliente other)
        {
            return CompararCon(other, c => this.Codigo == c.Codigo);
        }
    }
}
