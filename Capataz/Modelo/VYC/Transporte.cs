/*
 * Maps a transport company for Entity Framework and the ColumnaDb-based mapper, holding its code,
 * name, tax category, contact data, a surcharge percentage and an optional Provincia. As in
 * Proveedor, [Key] sits on the string Codigo while the int Id is marked AutoNumérico, so the two
 * attributes point at different properties. Most string properties start as empty strings, so a
 * new instance has no null text fields except Observaciones. Equals compares only Codigo through
 * CompararCon.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.VYC
{
    /// <inheritdoc />
    [ClassInterface(ClassInterfaceType.None)]
    public class Transporte : BaseEntityTg, IEquatable<Transporte>
    {
        /// <summary>
        /// AutoNumérico and the id_gva24 column name go to the attribute mapper; for Entity
        /// Framework the key is Codigo, not this Id.
        /// </summary>
        [ColumnaDb("id_gva24")]
        [AutoNumérico]
        public override int Id { get; set; }

        private string _codigo = "";

        /// <summary>
        /// Carries no ColumnaDb or length attribute, so the attribute mapper has no column name for
        /// it and Entity Framework maps it by convention.
        /// </summary>
        public decimal PorcentajeRecargo { get; set; }

        [ColumnaDb("cod_transp"),
         Identificador(0),
         RotuloId(1),
         Key,
         MaxLength(10)]
        public string Codigo { get => _codigo; set => _codigo = value; }

        [ColumnaDb("nombre_tra"),
         RotuloId(2),
         MaxLength(60)]
        public string Nombre { get; set; } = "";

        [Browsable(false), ForeignKey(nameof(Provincia))]
        public int? IdProvincia { get; set; }

        /// <summary>
        /// Unlike Proveedor.Provincia this navigation is not virtual, so Entity Framework cannot
        /// lazy-load it through a proxy and it must be loaded explicitly or with Include.
        /// </summary>
        [ColumnaDb("cod_provin")]
        public Provincia Provincia { get; set; }

        [ColumnaDb("categ_tran"),
         MaxLength(25)]
        public string CategoriaIva { get; set; } = "";

        [ColumnaDb("cuit_trans"),
         MaxLength(20)]
        public string Cuit { get; set; } = "";

        [ColumnaDb("com_trans"),
         MaxLength(30)]
        public string Domicilio { get; set; } = "";

        [ColumnaDb("localidad"),
         MaxLength(50)]
        public string Localidad { get; set; } = "";

        [ColumnaDb("cod_postal"),
         MaxLength(8)]
        public string CodigoPostal { get; set; } = "";

        [ColumnaDb("telefono"),
         MaxLength(30)]
        public string Telefono { get; set; } = "";

        [ColumnaDb("e_mail"),
         MaxLength(60)]
        public string EMail { get; set; } = "";

        [ColumnaDb("web"),
         MaxLength(60)]
        public string Web { get; set; } = "";

        /// <summary>
        /// No initializer, so unlike the other strings this one is null on a new instance.
        /// </summary>
        [ColumnaDb("observaciones"),
         Column(TypeName = "varchar(MAX)")]
        public string Observaciones { get; set; }

        /// <inheritdoc />
        public bool Equals(Transporte other)
        {
            return base.CompararCon(other,
                c => Codigo == c.Codigo);
        }
    }
}
