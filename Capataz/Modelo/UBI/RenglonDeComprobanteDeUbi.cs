/*
 * Abstract base for every line of a location voucher, mapped to table CZAS92. Each carries both EF
 * Column attributes and the project's ColumnaDb attributes for the same columns. A line records
 * header and line number, deposit, location, article, batch, serial and two quantities. Subclasses
 * fix the movement type and the stock direction. Equality ignores the autonumber Id and uses
 * header id plus line number. Suma adds quantities only between lines that are equal in that
 * sense.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.STK;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static CAPATAZ.Funciones;

namespace CAPATAZ.Modelo.UBI
{
    [Table("dbo.CZAS92")]
    public abstract class RenglonDeComprobanteDeUbi : EntidadPOCO, IEquatable<RenglonDeComprobanteDeUbi> 
    {
        /// <summary>
        /// Sets NomTablaVista to the same table name as the Table attribute.
        /// </summary>
        public RenglonDeComprobanteDeUbi() => NomTablaVista = "CZAS92";
        #region CLAVE
        [Key, Column("id_as92")]
        [ColumnaDb("id_as92")]
        [AutoNumérico]
        [Identificador(0)]
        [RotuloId(2)]
        public int Id { get; set; }

        [Column("id_as91")]                                               //CI
        [ForeignKey("Cabecera"), Browsable(false)]
        [ColumnaDb("id_as91")]
        public int IdCabecera { get; set; }

        [Required]
        [ColumnaDb("id_as91")]
        [RotuloId(0)]
        public virtual ComprobanteDeUbi Cabecera { get; set; }

        [Column("renglon")]                                    //CI
        [ColumnaDb("renglon")]
        [RotuloId(1)]
        public int Numero { get; set; }
        #endregion
        #region COMUNES
        [Column("cod_deposi")]                                                 //CF
        [ForeignKey("Deposito"), Browsable(false)]
        [ColumnaDb("cod_deposi")]
        public string CodigoDeposito { get; set; }

        [Required]
        [ColumnaDb("cod_deposi")]
        public virtual Deposito Deposito { get; set; }

        [Column("id_as23"), Required]                                                //CF
        [ColumnaDb("id_as23")]
        [ForeignKey("Ubicacion"), Browsable(false)]
        public int IdUbicacion { get; set; }

        [ColumnaDb("id_as23")]
        public virtual Ubicacion Ubicacion { get; set; }

        [Column("cod_articu"), MaxLength(15), Required]                        //CF
        [ForeignKey("Articulo"), Browsable(false)]
        [ColumnaDb("cod_articu")]
        public string CodigoArticulo { get; set; }

        [ColumnaDb("cod_articu")]
        public virtual Articulo Articulo { get; set; }

        [Column("n_partida"), Required(AllowEmptyStrings = true), Browsable(false)]                     //CF
        [ColumnaDb("n_partida"), MaxLength(25)]
        public string NumeroPartida { get; set; }

        /// <summary>
        /// NotMapped for EF although NumeroPartida is stored, so EF never loads this Partida and it
        /// has to be filled separately.
        /// </summary>
        [NotMapped]
        [ColumnaDb("n_partida")]
        public virtual Partida Partida { get; set; }
        [Column("n_serie"), Required(AllowEmptyStrings = true), MaxLength(30)]
        [ColumnaDb("n_serie")]                                  //CF
        public string NumeroSerie { get; set; }

        [Column("cant")]
        [ColumnaDb("cant")]
        public decimal Cantidad { get; set; }

        [Column("cant_2u")]
        [ColumnaDb("cant_2u")]
        public decimal Cantidad2 { get; set; }
        #endregion

        public abstract TiposMovUbi Tipo { get; }
        public abstract TipoMovStk Sentido { get; }
        /// <summary>
        /// Returns without change when otro is null. It adds both quantities when otro has the same
        /// header id and line number: Cantidad 5 plus 3 gives 8. In any other case it throws
        /// ArgumentOutOfRangeException. Equality does not look at article or location, so those are
        /// not checked before adding.
        /// </summary>
        public void Suma(RenglonDeComprobanteDeUbi otro)
        {
            if (otro == null) return;
            if (otro.Equals(this))
            {
                Cantidad += otro.Cantidad;
                Cantidad2 += otro.Cantidad2;
            }
            else throw new ArgumentOutOfRangeException(nameof(otro), $"No se pueden sumar dos RenglonDeComprobanteDeUbi Diferentes!");
        }

        /// <summary>
        /// Id, article, location and quantities play no part in equality.
        /// </summary>
        public bool Equals(RenglonDeComprobanteDeUbi other) => CompararCon(other, o => IdCabecera == o.IdCabecera &&
                                                                                        Numero == o.Numero);
    }
}
