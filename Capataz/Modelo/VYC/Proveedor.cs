/*
 * Maps a supplier for Entity Framework and for the attribute-driven ColumnaDb mapping used
 * elsewhere in the model, with contact, tax and address data plus an optional link to a Provincia.
 * The [Key] attribute is on the string Codigo rather than on Id, so Entity Framework uses the code
 * as the primary key. Equals compares only Codigo through the inherited CompararCon helper. The
 * constructor fills the inherited NomTablaVista, so every instance carries that name as soon as it
 * is created.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.VYC
{
    [ClassInterface(ClassInterfaceType.None)]
    public class Proveedor : BaseEntityTg, IEquatable<Proveedor>
    {
        /// <summary>
        /// Starting at an empty string keeps Codigo non-null on a new instance until a value is
        /// assigned.
        /// </summary>
        private string _codigo = "";

        [ColumnaDb("cod_provee")]
        [Identificador(0)]
        [RotuloId(0)]
        [Key, MaxLength(6)]
        public string Codigo { get => _codigo; set => _codigo = value; }

        public Proveedor()
        {
            // Runs on every construction, including when Entity Framework creates an instance, so
            // code on the base type that reads NomTablaVista always finds this value.
            NomTablaVista = "CZCPA01";
        }

        public bool Equals(Proveedor other)
        {
            return base.CompararCon(other,
                c => Codigo == c.Codigo);
        }

        /// <summary>
        /// Id is still tagged as an identifier (position 1 after Codigo), but without [Key] it is
        /// an ordinary column for Entity Framework here.
        /// </summary>
        [Identificador(1)]
        [RotuloId(2)]
        public override int Id {get; set;}

        [ColumnaDb("nom_provee")]
        [RotuloId(1)]
        [MaxLength(60)]
        public string Nombre { get; set; }

        [MaxLength(60)]
        public string NombreFantasia { get; set; }

        public short? CondicionCompra { get; set; }

        [MaxLength(3)]
        public string CondicionIva { get; set; }

        [MaxLength(15)]
        public string Cuit { get; set; }

        [MaxLength(30)]
        public string Domicilio { get; set; }

        [MaxLength(30)]
        public string Localidad { get; set; }

        [MaxLength(8)]
        public string CodigPostal { get; set; }

        /// <summary>
        /// The nullable int lets a supplier have no province; ForeignKey(nameof(Provincia)) ties it
        /// to the navigation below, and Browsable(false) hides it from property grids.
        /// </summary>
        [Browsable(false), ForeignKey(nameof(Provincia))]
        public int? IdProvincia { get; set; }

        public virtual Provincia Provincia { get; set; }

        [MaxLength(255)]
        public string Email { get; set; }

        /// <summary>
        /// Neither date is nullable, so an unset value is default(DateTime) rather than null.
        /// </summary>
        public DateTime FechaInhabilitacion { get; set; }

        public DateTime FechaVencimiento { get; set; }

        [MaxLength(20)]
        public string NroIngresosBrutos { get; set; }

        [MaxLength(160)]
        public string NroIVA { get; set; }

        [MaxLength(60)]
        public string Observacion1 { get; set; }

        [MaxLength(60)]
        public string Observacion2 { get; set; }

        [Column(TypeName = "VARCHAR(MAX)")]
        public string Observaciones { get; set; }

        [MaxLength(60)]
        public string Orden { get; set; }

        [MaxLength(3)]
        public string Siap { get; set; }

        [MaxLength(30)]
        public string Telefono1 { get; set; }

        [MaxLength(30)]
        public string Telefono2 { get; set; }

        [MaxLength(60)]
        public string Web { get; set; }
    }
}
