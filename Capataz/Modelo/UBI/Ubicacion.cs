/*
 * Represents a storage location inside a deposit, mapped to table CZAS23. Equality uses deposit
 * code plus Numero. Numero also sets the area: -2 for dispatch, -1 for reception, positive numbers
 * for regular locations, anything else for none. Five dimension codes live in a private array that
 * backs CodigoDim1 to CodigoDim5. Nombre joins these codes with the deposit's separator when read
 * and splits a value back into them when written. Dimensiones and CantidadDims expose the codes up
 * to the last non-empty one. The class also stores capacity, weight limit and size values.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.STK;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using static CAPATAZ.Funciones;

namespace CAPATAZ.Modelo.UBI
{
    [Table("dbo.CZAS23")]
    public class Ubicacion : EntidadPOCO, IEquatable<Ubicacion>
    {
        /// <summary>
        /// Backing store for the five CodigoDim properties. Every slot starts as null until set.
        /// </summary>
        private readonly string[] codigosDim = new string[5];

        public Ubicacion()
        {
            NomTablaVista = "CZAS23";
        }

        #region CLAVE
        [Key, Column("id_as23")] 
        [ColumnaDb("id_as23")]// CI
        [AutoNumérico]
        [Identificador(0)]
        public int Id { get; set; }

        [ColumnaDb("cod_deposi")] 
        [RotuloId(0)]
        [Column("cod_deposi")] // CI
        [Required, ForeignKey("Deposito"), Browsable(false)]
        public string CodigoDeposito { get; set; }

        [ColumnaDb("cod_deposi")] 
        public virtual Deposito Deposito { get; set; }

        [Column("id_ubi")]
        [ColumnaDb("id_ubi")]
        [Required]
        [RotuloId(1)]
        public int Numero { get; set; }

        /// <summary>
        /// Computed from Numero on each read, so changing Numero changes the area at once.
        /// </summary>
        public AreasDeUbicaciones Tipo => GetTipoFromNumero(Numero);

        /// <summary>
        /// Examples: -2 gives Despacho, -1 gives Recepcion, 5 gives Ubicaciones, and 0 or -3 give
        /// Ninguna.
        /// </summary>
        private static AreasDeUbicaciones GetTipoFromNumero(int numero)
        {
            if (numero == -2) return AreasDeUbicaciones.Despacho;
            else if (numero == -1) return AreasDeUbicaciones.Recepcion; 
            else if (numero.Between(1,int.MaxValue)) return AreasDeUbicaciones.Ubicaciones;
            else return AreasDeUbicaciones.Ninguna;
        }

        //========================clave compuesta
        public string Separador => Deposito?.DepositoEx?.CharSeparador ?? "";               //CF

        /// <summary>
        /// NotMapped, so EF stores nothing for it. Reading and writing both work through the
        /// dimension codes.
        /// </summary>
        [ColumnaDb("_%_$_AlUsarEnEntidadPoocoToString_$_%_")]
        [RotuloId(2)]
        [NotMapped]
        public string Nombre
        {
            get => GenNombreFromDims();
            set => SetDimsFromNombre(value);
        }

        /// <summary>
        /// Each code is end-trimmed and followed by Separador, and the trailing separator
        /// characters are then stripped. With "-" and codes "A", "01 ", "3", null, null, the text
        /// "A-01-3---" becomes "A-01-3". An empty middle code leaves two separators in a row.
        /// </summary>
        private string GenNombreFromDims()
        {
            var res = $"{CodigoDim1?.TrimEnd()}{Separador}" +
                      $"{CodigoDim2?.TrimEnd()}{Separador}" +
                      $"{CodigoDim3?.TrimEnd()}{Separador}" +
                      $"{CodigoDim4?.TrimEnd()}{Separador}" +
                      $"{CodigoDim5?.TrimEnd()}{Separador}";
            res=res.TrimEnd(Separador.ToCharArray());
            return res;
        }

        /// <summary>
        /// The first five pieces from Words fill the codes, and any missing piece becomes "", so
        /// earlier values are cleared. Pieces past the fifth are dropped.
        /// </summary>
        private void SetDimsFromNombre(string nombre)
        {
            var split = nombre.Words(Separador).ToList();
            CodigoDim1 = split.Count > 0 ? split[0] : "";
            CodigoDim2 = split.Count > 1 ? split[1] : "";
            CodigoDim3 = split.Count > 2 ? split[2] : "";
            CodigoDim4 = split.Count > 3 ? split[3] : "";
            CodigoDim5 = split.Count > 4 ? split[4] : "";
        }

        [Column("alias_ubic")]                                                        //CI
        [ColumnaDb("alias_ubic")]
        [MaxLength(15), Required(AllowEmptyStrings = true)]
        public string Alias { get; set; }

        [ColumnaDb("orden"), Required]
        public int Orden { get; set; }                                          //CF

        [ColumnaDb("habilitada")]
        public bool Habilitada { get; set; }

        [Column("cod_articu")]                                                             //CI                     
        [Required(AllowEmptyStrings = true), ForeignKey("Articulo"), Browsable(false)]
        [ColumnaDb("cod_articu")]
        public string CodigoArticulo { get; set; }

        [ColumnaDb("cod_articu")]
        public virtual Articulo Articulo { get; set; }

        /// <summary>
        /// Returns a new array of the first CantidadDims codes, empty middle ones included. For
        /// "A", "", "C", "", "" it gives ["A", "", "C"].
        /// </summary>
        public string[] Dimensiones => codigosDim.Take(CantidadDims).ToArray();
        public int CantidadDims => GetCantidadDims();

        /// <summary>
        /// Scans backward from the fifth slot and returns the position of the last non-empty code.
        /// When every slot is null or empty it returns 0.
        /// </summary>
        private int GetCantidadDims()
        {
            for (int i = this.codigosDim.Length - 1; i >= 0; i--)
                if (!string.IsNullOrEmpty(this.codigosDim[i])) return i + 1;
            return 0;
        }

        /// <summary>
        /// Each code is limited to three characters. The property reads and writes the array slot
        /// directly, so Nombre and Dimensiones show the change immediately.
        /// </summary>
        [Column("cod_dim1")]
        [StringLength(3)]                                                                     //CF
        [ColumnaDb("cod_dim1")]
        [Required(AllowEmptyStrings = true)]
        public string CodigoDim1 { get => codigosDim[0]; set { codigosDim[0] = value; } }

        [Column("cod_dim2")]
        [StringLength(3)]                                                                     //CF
        [ColumnaDb("cod_dim2")]
        [Required(AllowEmptyStrings = true)]
        public string CodigoDim2 { get => codigosDim[1]; set { codigosDim[1] = value; } }

        [Column("cod_dim3")]
        [StringLength(3)]                                                                     //CF
        [ColumnaDb("cod_dim3")]
        [Required(AllowEmptyStrings = true)]
        public string CodigoDim3 { get => codigosDim[2]; set { codigosDim[2] = value; } }

        [Column("cod_dim4")]
        [StringLength(3)]                                                                     //CF
        [ColumnaDb("cod_dim4")]
        [Required(AllowEmptyStrings = true)]
        public string CodigoDim4 { get => codigosDim[3]; set { codigosDim[3] = value; } }

        [Column("cod_dim5")]
        [StringLength(3)]                                                                     //CF
        [ColumnaDb("cod_dim5")]
        [Required(AllowEmptyStrings = true)]
        public string CodigoDim5 { get => codigosDim[4]; set { codigosDim[4] = value; } }

        /// <summary>
        /// These limits and sizes are plain stored values, and nothing in this class checks them.
        /// </summary>
        [Column("capacidad")]
        [ColumnaDb("capacidad")]
        [Required]
        public decimal MaxMetrosCubicos { get; set; }           //CF

        [Column("peso_max")]
        [ColumnaDb("peso_max")]
        [Required]
        public decimal MaxKgs { get; set; }                     //CF 

        [Column("alto")]                                        //CF
        [ColumnaDb("alto")]
        [Required]
        public decimal CmsAlto { get; set; }

        [Column("ancho")]                                       //CF
        [ColumnaDb("ancho")]
        [Required]
        public decimal CmsAncho { get; set; }

        [Column("profun")]                                      //CF
        [ColumnaDb("profun")]
        [Required]
        public decimal CmsProfundidad { get; set; }

        #endregion

        /// <summary>
        /// Id and dimension codes are not compared, so the same Numero in two deposits, such as -1,
        /// gives two different locations.
        /// </summary>
        public bool Equals(Ubicacion other) => CompararCon(other, o => Numero == o.Numero &&
                                                                        CodigoDeposito == o.CodigoDeposito);
    }
}
