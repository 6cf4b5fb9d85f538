/*
 * Maps one row of dbo.CZAP02 to an Entity Framework entity for a numbered series of orders. It
 * holds the series' branch, type and code, and the enabled range from PrimerNumero to UltimoNumero
 * with the next number to use. It also holds pricing defaults: fixed amount, currency quantity and
 * rate, and profit percentage. Each row points to a TalonarioDeVenta through NroTalPedido, and
 * equality between two instances rests only on Numero.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.VYC;
using CAPATAZ.Modelo.VYC.Ventas;

namespace CAPATAZ.Modelo
{
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM callers reach
    /// this type only through the interfaces it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAP02")]
    public class TalonarioDeOrdenes : BaseEntityCzOld, IEquatable<TalonarioDeOrdenes>
    {
        [Key]
        [Column("nro_tal")]
        [Required]
        public short Numero { get; set; }

        [Column("desc_tal")]
        [Required]
        [StringLength(20)]
        public string Descripcion { get; set; }

        [Column("tipo")]
        [Required]
        [MaxLength(2)]
        public string Tipo { get; set; }


        [Column("cod_comp")]
        [Required]
        [MaxLength(3)]
        public string Codigo { get; set; }

        [Column("nro_sucu")]
        [Required]
        public short Sucursal { get; set; }

        [Column("pr_nro_hab")]
        [Required]
        public int PrimerNumero { get; set; }

        [Column("ul_nro_hab")]
        [Required]
        public int UltimoNumero { get; set; }

        [Column("prx_nro_ut")]
        [Required]
        public int ProximoNumero { get; set; }

      
        /// <summary>
        /// Holds the foreign-key value for the TalonarioDePedidos navigation, as named by the
        /// ForeignKey attribute; Browsable(false) hides it from property grids.
        /// </summary>
        [Column("talon_ped"),Browsable(false)]
        [Required(AllowEmptyStrings  = true)]
        [ForeignKey("TalonarioDePedidos")]
        public int NroTalPedido { get; set; }

        [Required]
        public virtual TalonarioDeVenta TalonarioDePedidos
        {
            get; set; 
        }

        [Column("con_cargo")]
        [Required]
        public bool ConCargo { get; set; }

        [Column("val_in_liv")]
        [Required]
        public bool ValorizaInsConLaLista { get; set; }

        [Column("precio_fij")]
        [Required]
        public decimal ImporteFijo { get; set; }

        [Column("cant_mone")]
        [Required]
        public decimal CantidadMoneda { get; set; }

        [Column("cotiz_mone")]
        [Required]
        public decimal CotizacionMoneda { get; set; }


        [Column("porc_util")]
        [Required]
        public decimal PorcentajeUtilidad { get; set; }

        /// <summary>
        /// Ignored by EF; starts as an empty ListaDePrecios, so reading it on a fresh instance
        /// gives an object rather than null.
        /// </summary>
        [NotMapped]
        public virtual ListaDePrecios ListaDePrecios { get; set; } = new ListaDePrecios();

        /// <summary>
        /// Ignored by EF; each new instance starts with a Moneda whose Codigo is "CTE".
        /// </summary>
        [NotMapped]
        public virtual Moneda Moneda { get; set; } = new Moneda{Codigo="CTE"};

        /// <summary>
        /// Row-version concurrency token: EF adds it to the WHERE clause of updates and deletes, so
        /// saving a row changed elsewhere since it was read fails with a concurrency exception.
        /// </summary>
        [Timestamp]
        [Browsable(false)]
        public byte[] TimeStamp { get; set; }

        public bool Equals(TalonarioDeOrdenes other)
        {
            return EntidadPOCO.CompararCon(other, o => this.Numero == o.Numero);
        }
    }
}
