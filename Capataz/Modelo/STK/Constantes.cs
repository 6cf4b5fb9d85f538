using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.InteropServices;

using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.STK.Saldos;
using CAPATAZ.Modelo.UBI;
using Newtonsoft.Json;

using static CAPATAZ.ExtensionMethods;

namespace CAPATAZ.Modelo.STK
{
    /// <summary>
    /// Deposito and DepositoEx share the same key, Codigo, and each points to the other through
    /// ForeignKey on that code. Equality against either type compares only Codigo, with an ordinal,
    /// case-sensitive string ==.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Deposito : EntidadImportable<Deposito>, IEquatable<Deposito>, IEquatable<DepositoEx>, Base.EntityFramework.IBaseEF
    {
        /// <summary>
        /// Código que identifica a un Depósito.
        /// </summary>
        [Key]
        [MaxLength(2)]
        [ColumnaDb("cod_sucurs")]
        [RotuloId(0)]
        [Identificador(0)]
        [ForeignKey(nameof(DepositoEx))]
        public string Codigo { get; set; } = "";

        /// <summary>
        /// Nombre completo que identifica al Depósito.
        /// </summary>
        [ColumnaDb("nombre_suc")]
        public string Nombre { get; set; } = "";

        /// <summary>
        /// Las distintas Ubicaciones del Depósito. 
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<Ubicacion> Ubicaciones { get; set; }

        /// <summary>
        /// Saldos de Artículos en este Depósito.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<SaldoDeArticulo> SaldosDeArticulos { get; set; }

        /// <summary>
        /// Saldos de Partidas en este Depósito.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<SaldoDePartida> SaldosDePartidas { get; set; }

        /// <summary>
        /// Series que están relacionadas con este Depósito.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<Serie> Series { get; set; }
        
        /// <summary>
        /// Saldos en ubicaciones de este Depósito.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<UBI.SaldoUbi> SaldosUbi { get; set; }

        /// <summary>
        /// Constructor. The navigation collections start as empty HashSets, so a new instance can
        /// take Add calls without a null check. This holds only until a caller assigns null to one
        /// of them.
        /// </summary>
        public Deposito() : base()
        {
            // Set after base() has run, so this value replaces anything the base constructor
            // assigns to NomTablaVista.
            NomTablaVista = "CZSTA22";
            // A HashSet relies on the element's Equals and GetHashCode, so adding an item that
            // compares equal to one already present is ignored.
            Ubicaciones = new HashSet<Ubicacion>();
            SaldosDeArticulos = new HashSet<SaldoDeArticulo>();
            SaldosDePartidas = new HashSet<SaldoDePartida>();
            Series = new HashSet<Serie>();
            SaldosUbi = new HashSet<UBI.SaldoUbi>();
        }

        /// <summary>
        /// Id is not the key. The [Key] attribute is on Codigo, so lookups and equality go by the
        /// code, not by this number.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// No mapeable en DB solo se usa en la aplicación con fines de completar los datos
        /// </summary>
        public virtual DepositoEx DepositoEx { get; set; }

        /// <summary>
        /// El Depósito NO está habilitado para ningún uso o trabajo en el sistema.
        /// </summary>
        public bool Inhabilitado => !Habilitado;
      
        /// <summary>
        /// El Depósito está habilitado para ser usado en algún trabajo del sistema.
        /// </summary>
        public bool Habilitado { get; set; }

        /// <summary>
        /// No mapeable en DB solo se usa en la aplicación con fines de completar los datos de la tabla 2
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public ModosDeStkUbi ModosDeStkUbi { get; set; }
        #region Datos de Identidad y Control de Versiones
        /// <summary>
        /// [Timestamp] makes this a row-version concurrency token for Entity Framework. An update
        /// whose stored value no longer matches is rejected instead of overwriting the row.
        /// </summary>
        [Timestamp]
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public byte[] TimeStamp { get; set; }
        #endregion

        #region Métodos Equals
        /// <summary>
        /// Compara con otro Depósito publicado por el ERP.
        /// </summary>
        /// <param name="other"> El otro Depósito con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(Deposito other) => CompararCon(other, o => Codigo == o.Codigo);

        /// <summary>
        /// Compara con otro Depósito enriquecido.
        /// </summary>
        /// <param name="other"> El otro Depósito con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(DepositoEx other) => CompararCon(other, o => Codigo == o.Codigo);
        #endregion
    }

    /// <summary>
    /// DepositoEx is mapped to dbo.CZAS22 and is one-to-one with Deposito on Codigo. Unlike
    /// Deposito.Codigo, this Codigo has no "" default, so it stays null until assigned.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAS22")]
    public class DepositoEx : EntidadImportable<DepositoEx>, IEquatable<DepositoEx>, IEquatable<Deposito>
    {
        /// <summary>
        /// Descripción de la Dimensión Uno del Depósito.
        /// </summary>
        [Column("desc_dim1")]
        [MaxLength(10)]
        [ColumnaDb("desc_dim1")]
        public string DescripcionDim1 { get; set; } = "";
        /// <summary>
        /// Descripción de la Dimensión Dos del Depósito.
        /// </summary>
        [Column("desc_dim2")]
        [MaxLength(10)]
        [ColumnaDb("desc_dim2")]
        public string DescripcionDim2 { get; set; } = "";
        /// <summary>
        /// Descripción de la Dimensión Tres del Depósito.
        /// </summary>
        [Column("desc_dim3")]
        [MaxLength(10)]
        [ColumnaDb("desc_dim3")]
        public string DescripcionDim3 { get; set; } = "";
        /// <summary>
        /// Descripción de la Dimensión Cuatro del Depósito.
        /// </summary>
        [Column("desc_dim4")]
        [MaxLength(10)]
        [ColumnaDb("desc_dim4")]
        public string DescripcionDim4 { get; set; } = "";
        /// <summary>
        /// Descripción de la Dimensión Cinco del Depósito.
        /// </summary>
        [Column("desc_dim5")]
        [MaxLength(10)]
        [ColumnaDb("desc_dim5")]
        public string DescripcionDim5 { get; set; } = "";
        
        /// <summary>
        /// Nombre Global de Ubicación para el SEDRONAR.
        /// </summary>
        [SqlDefault("''")]
        [Column("gln_sedron")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings = true)]
        [ColumnaDb("gln_sedron")]
        public string GlnSedronar { get; set; } = "";

        /// <summary>
        /// GLN for ANMAT. The column defaults to '' in SQL and holds at most 20 characters.
        /// Required with AllowEmptyStrings lets validation accept "" but reject null. The other Gln
        /// properties follow the same rule.
        /// </summary>
        [SqlDefault("''")]
        [Column("gln_anmat")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings = true)]
        [ColumnaDb("gln_anmat")]
        public string GlnAnmatMed { get; set; } = "";
        /// <summary>
        /// Nombre Global de Ubicación para el SENASA FITO.
        /// </summary>
        [SqlDefault("''")]
        [Column("gln_senasf")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings = true)]
        [ColumnaDb("gln_senasf")]
        public string GlnSenasaFito { get; set; } = "";
        /// <summary>
        /// Nombre Global de Ubicación para el SENASA VET.
        /// </summary>
        [SqlDefault("''")]
        [Column("gln_senasv")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings = true)]
        [ColumnaDb("gln_senasv")]
        public string GlnSenasaVet { get; set; } = "";
        /// <summary>
        /// Nombre Global de Ubicación para el ANMAT Producto Medicinal.
        /// </summary>
        [SqlDefault("''")]
        [Column("gln_anmapm")]
        [MaxLength(20)]
        [Required(AllowEmptyStrings = true)]
        [ColumnaDb("gln_anmapm")]
        public string GlnAnmatProdMed { get; set; } = "";

        /// <summary>
        /// Usuarios que pueden acceder a este Depósito.
        /// </summary>
        public virtual ICollection<UsuarioDep> Usuarios { get; set; }

        /// <summary>
        /// Constructor. Usuarios starts empty, so it is never null on a new instance.
        /// </summary>
        public DepositoEx() : base()
        {
            // Assigned after base(), so it overrides whatever the base constructor set.
            NomTablaVista = "CZAS22";
            Usuarios = new HashSet<UsuarioDep>();
        }
        /// <summary>
        /// Código del Depósito al que se enriquece.
        /// </summary>
        [Key]
        [Column("cod_deposi")]
        [MaxLength(2)]
        [ColumnaDb("cod_deposi")]
        [Identificador(0)]
        [RotuloId(0)]
        [ForeignKey(nameof(Deposito))]
        public string Codigo { get; set; }
        /// <summary>
        /// Una referencia al Depósito que se está enriqueciendo.
        /// </summary>
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public virtual Deposito Deposito { get; set; }

        /// <summary>
        /// El Caracter Separador es usado por lo códigos de ubicaciones y por los lotes de códigos.
        /// </summary>
        [StringLength(1)]
        [Required(AllowEmptyStrings = true)]
        public string CharSeparador { get; set; }

        /// <summary>
        /// Las dimensiones de una ubicación en muchos casos estarán a cero sin incluir ninguna 
        /// por ejeplo un deposito de acopio puede ser que no utilice ubicaciones por lo que la
        /// ubicación estará especificada por su número interno en lugar de por sus
        /// </summary>
        public byte CantidadDimensiones => GetCantidadDimensiones();
        /// <summary>
        /// Función privada para está propiedad.
        /// </summary>
        /// <returns>La cantidad de dimensiones en números enteros.</returns>
        private byte GetCantidadDimensiones()
        {
            // The count is the highest filled dimension, not the number of filled ones. Gaps do
            // not matter: with Dim1 and Dim2 blank and Dim3 set, the result is 3.
            if (!string.IsNullOrWhiteSpace(DescripcionDim5)) return 5;
            if (!string.IsNullOrWhiteSpace(DescripcionDim4)) return 4;
            if (!string.IsNullOrWhiteSpace(DescripcionDim3)) return 3;
            if (!string.IsNullOrWhiteSpace(DescripcionDim2)) return 2;
            // Dim1 is checked last, so the result is 0 only when all five descriptions are null,
            // empty or whitespace.
            if (string.IsNullOrWhiteSpace(DescripcionDim1)) return 0;
            // Only Dim1 is filled, so the result is 1.
            return 1;
        }
        /// <summary>
        /// Parámetro que indica si se usan o no las ubicaciones en este depósito
        /// </summary>
        [Column("usa_stk_ub")]
        [ColumnaDb("usa_stk_ub")]
        public ModosDeStkUbi ModosDeStkUbi { get; set; }

        /// <summary>
        /// Fecha de inicio de la contabilidad de ubicaciones (CONTROL para no borrar ubi que no están contabilizadas)
        /// </summary>
        public DateTime FechaInicioUbi { get; set; }




        #region Métodos Equals
        /// <summary>
        /// Compara con otro Depósito publicado por el ERP.
        /// </summary>
        /// <param name="other"> El otro Depósito con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(DepositoEx other) => CompararCon(other, o => Codigo == o.Codigo);

        /// <summary>
        /// Compara con otro Depósito enriquecido.
        /// </summary>
        /// <param name="other"> El otro Depósito con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(Deposito other) => CompararCon(other, o => Codigo == o.Codigo);
        #endregion
    }

    /// <summary>
    /// A stock movement kept in dbo.CZTMP_MOVIM_STKUBI. Equality against a TransaccionDeStk treats
    /// a missing Ubicacion as number 0 and a missing serie number as "". A movement with
    /// NumeroUbicacion 0 and no serie can therefore match a transaction that has neither.
    /// </summary>
    [Table("dbo.CZTMP_MOVIM_STKUBI")]
    public class MovStkNoConfirmado : Base.EntityFramework.BaseEF, IEquatable<MovStkNoConfirmado>, IEquatable<Transaccion.TransaccionDeStk>
    {
        /// <summary>
        /// Constructor. Unlike Deposito, no navigation collections are set here, and the string
        /// columns start as null.
        /// </summary>
        public MovStkNoConfirmado() : base() { }

        /// <summary>
        /// El valor de la transacción en su primer unidad (la de la partida).
        /// </summary>
        [Column("cant")]
        public decimal Cantidad { get; set; }

        /// <summary>
        /// El valor de la transacción en su segunda unidad (la de la serie).
        /// </summary>
        [Column("cant2")]
        public decimal Cantidad2 { get; set; }

        /// <summary>
        /// El código del artículo involucrado en la transacción.
        /// </summary>
        [Column("cod_articu")]
        [Required]
        [MaxLength(15)]
        [ForeignKey(nameof(ArticuloEx))]
        public string CodigoArticulo{ get; set; }

        /// <summary>
        /// El artículo involucrado en la transacción.
        /// </summary>
        public virtual ArticuloEx ArticuloEx { get; set; }

        /// <summary>
        /// El depósito del registro de stock.
        /// </summary>
        [Column("cod_deposi")]
        [Required]
        [MaxLength(2)]
        [ForeignKey(nameof(DepositoEx))]
        public string CodigoDeposito { get; set; }

        /// <summary>
        /// El depósito involucrado en la transacción.
        /// </summary>
        public virtual DepositoEx DepositoEx { get; set; }

        /// <summary>
        /// El proceso (o aplicación de Capataz) que realiza la transacción.
        /// </summary>
        [Column("proceso")]
        [Required]
        [MaxLength(8)]
        public string CodigoProcesoCz { get; set; }

        /// <summary>
        /// La fecha y hora en la que se realizó la transacción.
        /// </summary>
        [Column("fyh")]
        public DateTime FechaHora { get; set; }

        /// <summary>
        /// El identificador único estandar para la sesión.
        /// </summary>
        [Column("guid_sesio")]
        [Required]
        public virtual Guid GuidSesion { get; set; }

        /// <summary>
        /// El número de identificación de la ubicación.
        /// Sus propiedades no son NULLABLE
        /// para no tener que manejarse con el New[] exception
        /// </summary>
        [Column("id_ubi")]
        [Required]
        public int NumeroUbicacion { get; set; }

        /// <summary>
        /// La ubicación para la que se genera la transacción
        /// </summary>
        [Column("Ubicacion_Id")]
        [Browsable(false)]
        [ForeignKey(nameof(UBI.Ubicacion))]
        public int? UbicacionId { get; set; }

        /// <summary>
        /// La ubicación para la que se genera la transacción
        /// </summary>
        public virtual UBI.Ubicacion Ubicacion { get; set; }


        /// <summary>
        /// La cantidad de minutos bajo ciertas condiciones computables, la transacción es controlada o no por la ubicación.
        /// </summary>
        [Column("minutos")]
        public int Minutos { get; set; }


        /// <summary>
        /// El nombre de la terminal en la que se realiza la operación.
        /// </summary>
        [Column("terminal")]
        [Required]
        [MaxLength(50)]
        public string NombreTerminal { get; set; }

        /// <summary>
        /// El nombre del usuario que realiza la operación.
        /// </summary>
        [Column("usuario")]
        [Required]
        [MaxLength(40)]
        public string NombreUsuario { get; set; }

        /// <summary>
        /// El número de la partida involucrada en la transacción.
        /// </summary>
        [Column("n_partida")]
        [MaxLength(25)]
        [ForeignKey(nameof(PartidaEx))]
        public string NumeroPartida { get; set; }

        /// <summary>
        /// La partida involucrada en la transacción. Es posible que no tenga una partida asociada.
        /// </summary>
        public virtual PartidaEx PartidaEx { get; set; }

        /// <summary>
        /// El identificador único para el número de serie involucrado en la transacción de existir. Puede no tener una serie asociada.
        /// </summary>
        [Column("Serie_Id")]
        [ForeignKey(nameof(Serie))]
        public int? IdSerie { get; set; }

        /// <summary>
        /// La serie involucrada en la transacción. Es posible que no tenga una serie asociada.
        /// </summary>
        public virtual Serie Serie { get; set; }

        /// <summary>
        /// Un valor general que identifica a la entidad. Por ejemplo, para una jornada podría ser el registro de fichada (tabla HR002).
        /// </summary>
        [SqlDefault("''")]
        [Column("id_ent")]
        [MaxLength(250)]
        public string ValorIdEntidad { get; set; }
        #region Métodos de Identidad

        /// <summary>
        /// Un método que devuelve en lenguaje "humano" a la instancia de la clase.
        /// </summary>
        /// <returns>Un string con la descripción de la instancia.</returns>
        public override string ToString()
        {
            // Every navigation property is read with ?., so the text can be built before related
            // entities are loaded. Missing parts print as empty, for example "Ubi=  Art=".
            return $"Id={Id}  " +
                $"Ent={ValorIdEntidad}  " +
                $"UbiDep={DepositoEx?.Codigo}  " +
                $"Ubi={Ubicacion?.Numero}  " +
                $"Art={ArticuloEx?.Codigo}  " +
                $"Par={PartidaEx?.Numero}  " +
                $"Ser={Serie?.Numero}  " +
                $"Cant={Cantidad}";
        }

        #endregion


        #region Equals
        /// <summary>
        /// Two movements are equal when session, entity value, depósito, UbicacionId, artículo,
        /// partida and IdSerie all match. Cantidad, Cantidad2, FechaHora, Minutos, terminal and
        /// usuario are ignored, so two rows that differ only in quantity compare equal.
        /// </summary>
        public bool Equals(MovStkNoConfirmado msnc) => CompararCon(msnc, o =>
                                                                  {
                                                                      // UbicacionId is compared here, not NumeroUbicacion.
                                                                      // Two rows with the same location number but
                                                                      // different or null UbicacionId are not equal. Null
                                                                      // strings or ids on both sides count as equal.
                                                                      return GuidSesion == o.GuidSesion &&
                                                                             ValorIdEntidad == o.ValorIdEntidad &&
                                                                             CodigoDeposito == o.CodigoDeposito &&
                                                                             UbicacionId == o.UbicacionId &&
                                                                             CodigoArticulo == o.CodigoArticulo &&
                                                                             NumeroPartida == o.NumeroPartida &&
                                                                             IdSerie == o.IdSerie;
                                                                  });

        /// <summary>
        /// Compara si una transacción es igual a la otra por valores y no por referencias.
        /// </summary>
        /// <param name="tStk"> La otra transacción con la que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(Transaccion.TransaccionDeStk tStk) => CompararCon(tStk, o => CodigoDeposito == o.Deposito?.Codigo &&
                                                                                        NumeroUbicacion == (o.Ubicacion?.Numero ?? 0) && 
                                                                                        CodigoArticulo == o.Articulo?.Codigo &&
                                                                                        NumeroPartida == o.Partida?.Numero &&
                                                                                        (Serie?.Numero ?? "") == (o.Serie?.Numero ?? ""));
        #endregion
    }

    /// <summary>
    /// Stock parameters. Each flag is stored as a single char and exposed as a bool. Fecha has a
    /// private setter, so outside code cannot change it.
    /// </summary>
    public class ParametrosDeStockTg : EntidadPOCO
    {
        /// <summary>
        /// Constructor. It sets NomTablaVista after base() runs.
        /// </summary>
        public ParametrosDeStockTg() : base()
        {
            NomTablaVista = "CZSTA16";
        }

        
        /// <summary>
        /// Parámetro que indica si se deben o no mantener saldos de partidas.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public bool UsaPartida => CharUsaPartida == 'S';


        /// <summary>
        /// Only an uppercase 'S' makes UsaPartida true. 'N', 's', '\0' or any other char gives
        /// false.
        /// </summary>
        [Browsable(false)]
        [ColumnaDb("usa_partid")]
        public char CharUsaPartida { get; set; }


        /// <summary>
        /// Parámetro que indica si se deben o no mantener saldos de Series.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public bool UsaSerie => CharUsaSerie == 'S';

        /// <summary>
        /// Same rule: only 'S' turns UsaSerie on.
        /// </summary>
        [Browsable(false)]
        [ColumnaDb("usa_serie")]
        public char CharUsaSerie { get; set; }

        /// <summary>
        /// Parámetro que indica si las numeraciones de partidas son automáticas o no
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public bool PartidaNumeracionAuto => CharPartidaNumeracionAuto == 'S';

        /// <summary>
        /// Same rule: only 'S' turns PartidaNumeracionAuto on.
        /// </summary>
        [Browsable(false)]
        [ColumnaDb("partida_nu")]
        public char CharPartidaNumeracionAuto { get; set; }

        /// <summary>
        /// Fecha de corte para el cálculo del Stock 
        /// </summary>
        [ColumnaDb("fec_cierre")]
        public DateTime Fecha { get; private set; }
    }

    /// <summary>
    /// Keyed by Numero. Id is autonumbered but is not the key, and equality with Partida or
    /// PartidaEx compares only Numero. Vencida treats a FechaVencimiento on or before 1900-01-01 as
    /// "no expiry". Otherwise a partida counts as expired from its expiry day onward: expiry set to
    /// today means Vencida is true, and tomorrow means false.
    /// </summary>
    public class Partida : EntidadPOCO, IEquatable<Partida>, IEquatable<PartidaEx>
    {
        /// <summary>
        /// Comentario de libre uso del operador sobre la partida.
        /// </summary>
        [ColumnaDb("comentario")]
        public string Comentario { get; set; } = "";

        /// <summary>
        /// Nombre de la Aduana de procedencia.
        /// </summary>
        [ColumnaDb("aduana")]
        public string NomAduana { get; set; } = "";

        /// <summary>
        /// Nombre del país de origen de la mercadería.
        /// </summary>
        [ColumnaDb("pais")]
        public string NomPais { get; set; } = "";

        /// <summary>
        /// Código del proveedor de la partida.
        /// </summary>
        [ColumnaDb("cod_provee")]
        public string CodigoProveedor { get; set; } = "";

        /// <summary>
        /// El tipo de comprobante que está asociado a la partida.
        /// </summary>
        [ColumnaDb("t_comp")]
        public string TipoComprobante { get; set; } = "";

        /// <summary>
        /// El número de comprobante que está asociado a la partida.
        /// </summary>
        [ColumnaDb("n_comp")]
        public string NumeroComprobante { get; set; } = "";

        /// <summary>
        /// Intencionalmente queda fuera del control de concurrencia.
        /// </summary>
        private readonly object articuloLockObject = new object();

        /// <summary>
        /// Saldos de stock en ubicaciones de la partida.
        /// </summary>
        public virtual ICollection<CAPATAZ.Modelo.STK.Saldos.SaldoDePartida> Saldos { get; set; } = new HashSet<CAPATAZ.Modelo.STK.Saldos.SaldoDePartida>();

        /// <summary>
        /// Las series asociadas a esta partida.
        /// </summary>
        public virtual ICollection<Serie> Series { get; set; } = new HashSet<Serie>();

        /// <summary>
        /// Los saldos en ubicaciones de esta partida.
        /// </summary>
        public virtual ICollection<UBI.SaldoUbi> SaldosUbi { get; set; } = new HashSet<UBI.SaldoUbi>();

        /// <summary>
        /// Las muestras asociadas a esta partida.
        /// </summary>
        [NotMapped]
        public virtual ICollection<CAL.Muestra> Muestras { get; set; } = new HashSet<CAL.Muestra>();

        /// <summary>
        /// Constructor. The collections are already set by their property initializers, so this
        /// only sets NomTablaVista.
        /// </summary>
        public Partida() : base()
        {
            // Set after base() so it overrides the base value.
            NomTablaVista = "STA08";
        }

        /// <summary>
        /// El identificador técnico autonumérico de la partida.
        /// </summary>
        [ColumnaDb("id_sta08")]
        [AutoNumérico]
        public int Id { get; set; }

        /// <summary>
        /// Número alfanumérico que identifica a la partida.
        /// </summary>
        [Key]
        [MaxLength(25)]
        [ColumnaDb("n_partida")]
        [Identificador(0)]
        [RotuloId(0)]
        [ForeignKey(nameof(PartidaEx))]
        public string Numero { get; set; }

        /// <summary>
        /// La partida enriquecida.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public virtual PartidaEx PartidaEx { get; set; }
        /// <summary>
        /// Número que identifica a la Declaración Jurada de entrada a la Aduana (despachos).
        /// </summary>
        [ColumnaDb("n_despacho")]
        [RotuloId(1)]
        public string NumDespacho { get; set; }

        /// <summary>
        /// Fecha en la que se asignó el número de partida.
        /// </summary>
        [ColumnaDb("fecha")]
        public DateTime Fecha { get; set; }

        /// <summary>
        /// Fecha en la que vence el uso de la partida.
        /// </summary>
        [ColumnaDb("fecha_vto")]
        public DateTime FechaVencimiento { get; set; }

        /// <summary>
        /// Indica si una partida está vencida.
        /// </summary>
        public bool Vencida => FechaVencimiento > new DateTime(1900, 01, 01) && FechaVencimiento <= DateTime.Today;

        /// <summary>
        /// El artículo que está asociado a la partida más adelante también podrá tener más de uno.
        /// </summary>
        [RotuloId(2)]
        [NotMapped]
        public Articulo Articulo
        {
            // The artículo is resolved lazily and cached in the articulo field. The artículo on
            // PartidaEx takes priority over the cached value and over any value set directly.
            get
            {
                // Reads and writes of the cache go through the same lock object, so two threads
                // never refresh it at the same time.
                lock (articuloLockObject)
                {
                    // The cache is refreshed when it is empty or when PartidaEx has a non-null
                    // artículo that differs from it (compared with !=). If PartidaEx or its
                    // artículo is null, an existing cached value is kept.
                    if (articulo == null ||
                        (PartidaEx?.Articulo != null &&
                        articulo != PartidaEx?.Articulo))
                    {
                        // This may assign null when PartidaEx or its artículo is missing; the next
                        // line handles that case.
                        articulo = PartidaEx?.Articulo;
                        // The fallback is the first artículo found through Saldos, ordered by
                        // saldo Id. Each call to Articulos builds a new list from the current
                        // Saldos.
                        if (articulo == null) articulo = Articulos.FirstOrDefault();
                    }
                }
                // The field is read after the lock is released.
                return articulo;
            }
            // A value set here lasts only while PartidaEx has no artículo of its own. If
            // PartidaEx.Articulo is non-null and different, the next get replaces it.
            set
            {
                // Taken under the same lock as the getter, so a set never overlaps a refresh.
                lock (articuloLockObject) { articulo = value; }
            }
        }
        /// <summary>
        /// Backing field for Articulo. Access it only inside the lock on articuloLockObject.
        /// </summary>
        Articulo articulo;

        /// <summary>
        /// Una colección con todos los artículos que están asociatos a la partida a través de los Saldos.
        /// </summary>
        [NotMapped]
        [Browsable(false)]
        public virtual ICollection<Articulo> Articulos => Saldos?.OrderBy(s => s.Id).Select(s => s.Articulo).Distinct().ToList();

        #region Métodos Equals
        /// <summary>
        /// Compara con otro Partida publicado por el ERP.
        /// </summary>
        /// <param name="other"> La otra Partida con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(Partida other) => CompararCon(other, o => Numero == o.Numero);

        /// <summary>
        /// Compara con otro Partida enriquecido.
        /// </summary>
        /// <param name="other"> El otro Partida con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(PartidaEx other) => CompararCon(other, o => Numero == o.Numero);
        #endregion
    }

    /// <summary>
    /// PartidaEx is mapped to dbo.CZAS88 and is one-to-one with Partida on Numero. Equality with
    /// either type compares only Numero.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAS88")]
    public class PartidaEx : Base.EntityFramework.BaseEntityCzOld, IEquatable<PartidaEx>, IEquatable<Partida>
    {
        /// <summary>
        /// Número alfanumérico que identifica a la partida.
        /// </summary>
        [Key]
        [Column("n_partida")]
        [MaxLength(25)]
        [ForeignKey(nameof(Partida))]
        public string Numero { get; set; }
        
        /// <summary>
        /// El Partida al que se enriquece.
        /// </summary>
        [Browsable(false)]
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public virtual Partida Partida { get; set; }

        /// <summary>
        /// Código del Artículo al que pertenece la Partida.
        /// </summary>
        [Column("cod_articu")]
        [Required]
        [Browsable(false)]
        [ForeignKey(nameof(Articulo))]
        public string CodigoArticulo { get; set; }

        /// <summary>
        /// El Artículo al que pertenece la Partida.
        /// </summary>
        public virtual Articulo Articulo { get; set; }

        /// <summary>
        /// La descripción del Estado requerido para poder elaborar con esta partida.
        /// </summary>
        [Column("estad_ela")]
        [StringLength(3)]
        [Required]
        [Browsable(false)]
        public string DescriptionEstadoParaElaboracion { get; set; }

        /// <summary>
        /// El Estado requerido para poder elaborar con esta partida.
        /// </summary>
        [NotMapped]
        public CAL.EstadoDeControl EstadoParaElaboracion
        {
            // The column stores the enum's description, not its numeric value. Reading the
            // property converts that text back into an EstadoDeControl.
            get => DescriptionEstadoParaElaboracion.GetEnumValue<CAL.EstadoDeControl>();
            // The description written here must fit the 3-character column set by StringLength(3).
            // Reading it back only returns the same state if GetEnumValue accepts what
            // GetDescription produces.
            set => DescriptionEstadoParaElaboracion = value.GetDescription();
        }

        /// <summary>
        /// La descripción del Estado requerido para vender con esta partida.
        /// </summary>
        [Column("estad_vta")]
        [StringLength(3)]
        [Required]
        [Browsable(false)]
        public string DescriptionEstadoParaVenta { get; set; }

        /// <summary>
        /// El Estado requerido para vender con esta partida.
        /// </summary>
        [NotMapped]
        public CAL.EstadoDeControl EstadoParaVenta
        {
            // Stored the same way as EstadoParaElaboracion: the description text is converted back
            // into the enum when read.
            get => DescriptionEstadoParaVenta.GetEnumValue<CAL.EstadoDeControl>();
            // The same 3-character limit applies to the description written here.
            set => DescriptionEstadoParaVenta = value.GetDescription();
        }

        /// <summary>
        /// El porcentaje de rendimiento del artículo extraído para esta partida.
        /// </summary>
        [Column("coef_rendi")]
        public decimal CoeficienteDeRendimiento { get; set; }
        #region Métodos Equals
        /// <summary>
        /// Compara con otro Partida enriquecido.
        /// </summary>
        /// <param name="other"> El otro Partida con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(PartidaEx other) => CompararCon(other, o => Numero == o.Numero);
        /// <summary>
        /// Compara con otro Partida publicado por el ERP.
        /// </summary>
        /// <param name="other"> La otra Partida con el que se desea comparar.</param>
        /// <returns> Verdadero si ambos son iguales.</returns>
        public bool Equals(Partida other) => CompararCon(other, o => Numero == o.Numero);
        #endregion
    }

    /// <summary>
    /// El Comprobante de Stock es el formato de intercambio que CZApa usará para entregar
    /// instrucciones de operaciones de Stock a la aplicación transacciones. Se compone de una
    /// cabecera y renglones.
    /// </summary>
    public class RenglonDeComprobanteDeStock : EntidadPOCO
    {
    }
}
