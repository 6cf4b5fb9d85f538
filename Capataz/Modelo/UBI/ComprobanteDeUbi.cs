/*
 * Abstract header shared by every UBI movement voucher, mapped to dbo.CZAS91 through both EF data
 * annotations and the program's ColumnaDb attributes. Each concrete subclass supplies only Tipo,
 * and TipoComp derives the tmov_ubi text from it, so callers never set the movement type directly.
 * Lines hang off Renglones, and identity between headers is by movement type plus number, not by
 * Id.
 */
using System;
using System.Collections.Generic;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.STK.Transaccion;

namespace CAPATAZ.Modelo.UBI
{
    [System.ComponentModel.DataAnnotations.Schema.Table("dbo.CZAS91")]
    public abstract class ComprobanteDeUbi : EntidadPOCO,
        IEquatable<ComprobanteDeUbi>
    {
        public ComprobanteDeUbi() : base()
        {
            // Sets the table name without the schema prefix; subclasses declare no constructors,
            // so they inherit this value through the implicit base call.
            NomTablaVista = "CZAS91";
        }

        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column("id_as91")]
        [ColumnaDb("id_as91")]
        [AutoNumérico]
        [Identificador(0)]
        public int Id { get; set; }
        
        /// <summary>
        /// Has no setter, so its value comes only from the subclass's Tipo via GetDescription.
        /// </summary>
        [RotuloId(0)]
        [Attributes.ColumnaDb("tmov_ubi")]
        public string TipoComp => Tipo.GetDescription();

        [System.ComponentModel.DataAnnotations.Schema.Column("nmov_ubi")]
        [ColumnaDb("nmov_ubi")]
        [RotuloId(1)]
        public int Numero { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("fecha")]
        [ColumnaDb("fecha")]
        public DateTime Fecha { get; set; }
        
        /// <summary>
        /// Foreign key behind Deposito, at most 2 characters, never null or empty, and hidden from
        /// property grids; the navigation below reuses the same cod_deposi column name.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cod_deposi")]
        [System.ComponentModel.DataAnnotations.MaxLength(2)]
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("Deposito")]
        [System.ComponentModel.Browsable(false)]
        [Attributes.ColumnaDb("cod_deposi")]
        public string CodigoDeposito { get; set; }

        [Attributes.ColumnaDb("cod_deposi")]
        public virtual Deposito Deposito { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("observacio")]
        [Attributes.ColumnaDb("observacio")]
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Observacion { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("usuario")]
        [Attributes.ColumnaDb("usuario")]
        [System.ComponentModel.DataAnnotations.MaxLength(40)]
        [System.ComponentModel.DataAnnotations.Required]
        public string NombreUsuarioGen { get; set; }

        /// <summary>
        /// AllowEmptyStrings lets a voucher that was never voided keep an empty string here, but
        /// null still fails validation; the same holds for NombreTerminalAnu.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("usu_anu")]
        [Attributes.ColumnaDb("usu_anu")]
        [System.ComponentModel.DataAnnotations.MaxLength(40)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string NombreUsuarioAnu { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("terminal")]
        [Attributes.ColumnaDb("terminal")]
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        [System.ComponentModel.DataAnnotations.Required]
        public string NombreTerminalGen { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("termin_anu")]
        [Attributes.ColumnaDb("termin_anu")]
        [System.ComponentModel.DataAnnotations.MaxLength(30)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string NombreTerminalAnu { get; set; }

        /// <summary>
        /// Unlike the other text fields, this one is not Required, so null passes; StringLength
        /// caps it at 10 characters.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cod_oper")]
        [Attributes.ColumnaDb("cod_oper")]
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string CodigoOperario { get; set; }

        /// <summary>
        /// Required plus StringLength(1) means validation accepts exactly one character.
        /// </summary>
        [Attributes.ColumnaDb("estado")]
        [System.ComponentModel.DataAnnotations.StringLength(1)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Estado { get; set; }

        public abstract TiposMovUbi Tipo { get; }

        /// <summary>
        /// Starts as an empty set, so a new header can take lines without a null check.
        /// </summary>
        public virtual ICollection<RenglonDeComprobanteDeUbi>
            Renglones { get; set; } = new HashSet<RenglonDeComprobanteDeUbi>();

        /// <summary>
        /// Id is ignored: two headers match when Tipo and Numero match, so vouchers of different
        /// subclasses with the same number never compare equal.
        /// </summary>
        public bool Equals(ComprobanteDeUbi other) => CompararCon(other,
            o => Tipo == o.Tipo && Numero == o.Numero);
    }
}
