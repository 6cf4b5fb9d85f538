using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.CAL;
using CAPATAZ.Modelo.STK.Saldos;
using CAPATAZ.Modelo.UBI;
using CAPATAZ.Modelo.VYC;
using CAPATAZ.Modelo.VYC.Ventas;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK {
    /// <summary>
    /// Stock item. It loads from CZSTA11 through ColumnaDb names and shares its key with
    /// ArticuloEx.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Articulo : BaseEntityTg, IEntidadImportable<Articulo>, IEquatable<Articulo>, IEquatable<ArticuloEx> {
        public Articulo() {
            NomTablaVista = "CZSTA11";
        }

        /// <summary>
        /// Id is only the secondary identifier. Codigo is the key and the first identifier, and
        /// Equals uses Codigo.
        /// </summary>
        [Identificador(1)]
        [RotuloId(2)]
        public override int Id { get; set; }

        /// <summary>
        /// Codigo is both the primary key and the foreign key to ArticuloEx, so the two rows are
        /// one-to-one on the item code.
        /// </summary>
        [Key]
        [MaxLength(15)]
        [ColumnaDb("cod_articu")]
        [Identificador(0)]
        [RotuloId(0)]
        [ForeignKey(nameof(ArticuloEx))]
        public string Codigo { get; set; }

        public virtual ArticuloEx ArticuloEx { get; set; }

        [ColumnaDb("descripcio")]
        [RotuloId(1)]
        public string Descripcion { get; set; } = "";

        [ColumnaDb("desc_adic")]
        public string DescripcionAdicional { get; set; } = "";

        public virtual ICollection<UnidadDeMedidaDeComprasDeArticulo> UnidadesMedidaCompras {
            get;
            set;
        } = new HashSet<UnidadDeMedidaDeComprasDeArticulo>();

        [ColumnaDb("sinonimo")]
        public string CodigoSinonimo { get; set; }

        [ColumnaDb("cod_barra")]
        public string CodigoDeBarras { get; set; }

        /// <summary>
        /// Holds up to 11 characters. It has no ColumnaDb name, so it is not read through that
        /// mapping.
        /// </summary>
        [MaxLength(11)]
        public string CodigoMercoSur { get; set; }

        [ColumnaDb("escala_1")]
        public string CodigoEscala1 { get; set; } = "";

        [ColumnaDb("escala_2")]
        public string CodigoEscala2 { get; set; } = "";

        /// <summary>
        /// Perfil que va a tener el artículo: existencia (stock), servicio, cálculo
        /// </summary>
        [ColumnaDb("perfil")]
        public PerfilesDeArticulo Perfil { get; set; }

        /// <summary>
        /// LlevaStock and AdmiteStockNegativo are independent flags. Nothing here stops negative
        /// stock from being enabled on an item without stock.
        /// </summary>
        [ColumnaDb("stock")]
        public bool LlevaStock { get; set; }

        [ColumnaDb("stock_neg")]
        public bool AdmiteStockNegativo { get; set; }

        /// <summary>
        /// Código de la Unidad de Medida utilizada para salidas de stock.
        /// </summary>
        [Required]
        [ColumnaDb("id_medida_stock")]
        public virtual UnidadDeMedida UnidadMedidaStock { get; set; }

        /// <summary>
        /// Código de la Unidad de Medida utilizada para compras.
        /// </summary>
        [Required]
        [ColumnaDb("id_medida_compras")]
        public virtual UnidadDeMedida UnidadMedidaCompras { get; set; }

        /// <summary>
        /// Coef. de Equiv.ocurrencia entre V/Medida Compra y V/Medida Stock
        /// </summary>
        [Required]
        [ColumnaDb("equivalenc")]
        public decimal CoeficienteUmCompras { get; set; }

        ///<summary>
        ///Nivel de Tolerancia de Control de Recepción de Orden de Compra.
        /// </summary>
        [ColumnaDb("porc_desvi")]
        public decimal PorcentajeDesvioCierreOc { get; set; }

        /// <summary>
        /// Código de la Unidad de VENTA utilizada por el sistema.
        /// </summary>
        [ColumnaDb("id_medida_ventas")]
        public virtual UnidadDeMedida UnidadMedidaVentas { get; set; }

        /// <summary>
        /// Coef. de Ocurrencia entre V/Medida de Venta y V/Medida de Stock
        /// </summary>
        [Required]
        [ColumnaDb("equivale_v")]
        public decimal CoeficienteUmVentas { get; set; }

        /// <summary>
        /// ¿Este artículo trabaja con Lotes?.
        /// </summary>
        [ColumnaDb("usa_partid")]
        public bool UsaPartidas { get; set; }

        /// <summary>
        /// Criterio para la aplicación Automática de Descarga de Lotes
        /// </summary>
        [ColumnaDb("met_des_pa")]
        public MetodoDescargaPartida MetodoDescargaPartida { get; set; }

        /// <summary>
        /// Criterio para generación de Códigos de Lotes Autonuméricos (Manual / Fecha)
        /// </summary>
        [ColumnaDb("ord_des_pa")]
        public Orden OrdenDescargaPartida { get; set; }

        /// <summary>
        /// Samples are not persisted with the item; they are filled separately.
        /// </summary>
        [NotMapped]
        public virtual ICollection<Muestra> Muestras {
            get;
            set;
        } = new HashSet<Muestra>();

        /// <summary>
        /// Cantidad mínima para aviso de Stock, en V/Medida de Stock
        /// </summary>
        [ColumnaDb("stock_mini")]
        public decimal StockMinimo { get; set; }

        /// <summary>
        /// Cantidad máxima, es informativo, en V/Medida de Stock
        /// </summary>
        [ColumnaDb("stock_maxi")]
        public decimal StockMaximo { get; set; }

        /// <summary>
        /// Punto de (re)pedido proveedor, no se usa en cálculos, en V/Medida de Stock
        /// </summary>
        [ColumnaDb("pto_pedido")]
        public decimal PuntoDePedido { get; set; }

        /// <summary>
        /// ¿Este artículo trabaja con Números de Serie?.
        /// </summary>
        [ColumnaDb("usa_serie")]
        public bool UsaSeries { get; set; }

        /// <summary>
        /// ¿Este artículo trabaja con Escalas?.
        /// </summary>
        [ColumnaDb("usa_esc")]
        public UsoDeEscala UsaEscalas { get; set; }

        /// <summary>
        /// Stored as a single "S"/"N" character and hidden from grids. Callers use EsRemitible
        /// instead.
        /// </summary>
        [Browsable(false)]
        [StringLength(1)]
        public string Remitible { get; set; }

        [NotMapped]
        public bool EsRemitible {
            // Only an exact uppercase "S" counts. Null, "s" or any other text reads as false.
            get => Remitible == "S";
            set => Remitible = value ? "S" : "N";
        }
        [NotMapped]
        public virtual AlicuotaImpuestosDeVentas AlicuotaIvaVentas { get; set; }
        [NotMapped]
        public virtual AlicuotaImpuestosDeVentas AlicuotaSobretasaIvaVentas { get; set; }

        /// <summary>
        /// NotMapped keeps EF from mapping these tax and account codes. Only their ColumnaDb names
        /// remain for the column-name mapping.
        /// </summary>
        [NotMapped]
        [ColumnaDb("cod_iva_co")]
        public int CodigoAlicuotaIvaCompras { get; set; }

        [NotMapped]
        [ColumnaDb("cod_s_iv_c")]
        public int CodigoAlicuotaSobretasaIvaCompras { get; set; }

        [NotMapped]
        [ColumnaDb("cta_compra")]
        public int CodigoCuentaContableCompras { get; set; }

        [NotMapped]
        [ColumnaDb("cta_ventas")]
        public int CodigoCuentaContableVentas { get; set; }

        /// <summary>
        /// Child collections are left out of JSON so a serialized item does not carry its balances,
        /// lots, prices or series.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<PartidaEx> Partidas {
            get;
            set;
        } = new HashSet<PartidaEx>();

        [JsonIgnore]
        public virtual ICollection<PrecioDeVenta> Precios {
            get;
            set;
        } = new HashSet<PrecioDeVenta>();

        [JsonIgnore]
        public virtual ICollection<SaldoDeArticulo> Saldos {
            get;
            set;
        } = new HashSet<SaldoDeArticulo>();

        [JsonIgnore]
        public virtual ICollection<SaldoDePartida> SaldosDePartidas {
            get;
            set;
        } = new HashSet<SaldoDePartida>();

        [JsonIgnore]
        public virtual ICollection<Serie> Series {
            get;
            set;
        } = new HashSet<Serie>();

        [JsonIgnore]
        public virtual ICollection<SaldoUbi> SaldosUbi {
            get;
            set;
        } = new HashSet<SaldoUbi>();

        [Required]
        [ColumnaDb("agrupacion")]
        public string Agrupacion {
            get;
            set;
        }

        [Required]
        [ColumnaDb("std_pack")]
        public decimal EstandarPack {
            get;
            set;
        }

        [ColumnaDb("descuento")]
        public decimal Descuento {
            get;
            set;
        }

        /// <summary>
        /// AllowEmptyStrings lets "" pass validation while null still fails. The initializer starts
        /// it as "".
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [ColumnaDb("observacio")]
        public string Observacion {
            get;
            set;
        } = "";

        [Required]
        [ColumnaDb("peso")]
        public decimal PesoEnKilogramos {
            get;
            set;
        }

        [Required]
        [ColumnaDb("volumen")]
        public decimal VolumenEnDecimetrosCubicos {
            get;
            set;
        }

        /// <summary>
        /// Both overloads compare only Codigo, so an Articulo and its ArticuloEx are equal when the
        /// codes match.
        /// </summary>
        public bool Equals(Articulo other) => other.CompararCon(o => Codigo == o.Codigo);
        public bool Equals(ArticuloEx other) => other.CompararCon(o => Codigo == o.Codigo);
    }
}
