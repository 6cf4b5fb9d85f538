using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo {
    /// <summary>
    /// Los Insumos Planeados para la Orden se copian automáticamente de la Lista de Mat. seleccionada. 
    /// Solo los ítems de la Lista de Mat. (Insumos o Artículos) que están marcados como "Renglón Comandable" se generan como 
    /// parte del plan de producción; los que están desmarcados (en general son artículos cuyo stock no se controla en la planta) no.
    /// Los Artículos son productos finales y vienen en cada renglón de la Orden de Producción, estos son los códigos de productos
    /// a producir. Solo se puede seleccionar un producto con una Lista de Materiales que incluya el ART_COM=CHAR(34) del SIP.
    /// Los Artículos que tienen el ártefacto kit=CHAR(34) en la pestaña: "DATOS" en su definición, puede ser COMANDADO ó
    /// barcoleable desde capatazAph. Si un Artículo de la Orden tiene el ártefacto en "Kit". Como "Comandar Salida de Alm. al Prod." 
    /// entonces se genera una nueva Entidad: "Orden de Producción Comandada" (HDR2 y ITEM2 en el caso del CHAR(34)), en ese momento 
    /// estos Artículos Int. quedan automáticamente compuestos por los Insumos que estaban definidos en la Lista de Materiales entonces
    /// la Lista de Mat deja de formar parte de este art., y pasa a ser parte del producto comandado.
    /// Ejemplo:
    /// la OF Número = 72272 Pos: 4 y 5 de tipo N, Art = 10008913 y 10008984, ambos con Lista de Materiales (LM) “PTE”. Supongamos que se cmda y se pasan a producción. Luego de pasarlo a producción de manera automática se cmdo un artículo 10008913/001 que tiene como LM la “P1A”. Que pasa si el operario quiere sacar piezas del 10008913/P1A ? No va a poder por que la LM pertenece al componente por cmd. Entonces, si alguien quiere sacar piezas del 10008913 tiene que liberar primero el comando (en Capatztablet) del 10008913/P1A, y recién volver a comandar a nivel del 10008913/PTE. Porque la LM ahora no es de la OP, sinó que pasa a ser del componente comandado (10008913/P1A).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Table("dbo.CZAP21")]
    public abstract class InsumoPlaneadoDeOrden : BaseEntityCz {

    #region Propiedades...
    /// <summary>
    /// Links to the order header row (id_ap10), the same key NovedadDeOT uses.
    /// </summary>
    [Column("id_ap10")]
    [Browsable(false)]
    public int OTId { get; set;}

    /// <summary>
    /// Order type and number share the 3 and 13 character limits of t_comp/n_of in the order
    /// tables, so values can be matched across them.
    /// </summary>
    [Required]
    [Column("t_comp")]
    [StringLength(3)]
    public string TipoOrd { get; set; }

    [Required]
    [Column("n_of")]
    [StringLength(13)]
    public string NroOrd { get; set; }

    [Column("RENG_INS")]
    public short Numero { get; set; }

    /// <summary>
    /// The raw codes are hidden from property grids. They are edited through the Insumo, Articulo
    /// and Deposito navigations that use them as foreign keys.
    /// </summary>
    [Column("COD_INSUMO")]
    [Browsable(false)]
    public string CodigoInsumo { get; set; }

    /// <summary>
    /// Insumo and Articulo both point to ArticuloEx but through different columns. The supply is
    /// COD_INSUMO; the finished product it feeds is COD_ARTICU.
    /// </summary>
    [Required]
    [ForeignKey(nameof(CodigoInsumo))]
    public virtual ArticuloEx Insumo { get; set; }

    [Column("COD_ARTICU")]
    [Browsable(false)]
    public string CodigoArticulo { get; set; }

    /// <summary>
    /// Required on these navigations makes EF treat their foreign keys as mandatory.
    /// </summary>
    [Required]
    [ForeignKey(nameof(CodigoArticulo))]
    public virtual ArticuloEx Articulo { get; set; }

    /// <summary>
    /// The planned quantity is split into proportional, fixed and scrap columns. They are stored
    /// separately, and nothing here derives one from the others.
    /// </summary>
    [Column("CANTIDAD")]
    public decimal Cantidad { get; set; }

    [Column("CANT_PROP")]
    public decimal CantidadProporcional { get; set; }

    [Column("CANT_FIJA")]
    public decimal CantidadFija { get; set; }

    [Column("CANT_SCRAP")]
    public decimal CantidadScrap { get; set; }

    [Column("OBSERVACIO")]
    [MaxLength (4000)]
    public string Observacion { get; set; }

    [Column("FECHA_PRG")]
    public DateTime FechaProgramada { get; set; }

    [Column("COD_DEPOSI")]
    [Browsable(false)]
    public string CodigoDeposito { get; set; }

    [Required]
    [ForeignKey(nameof(CodigoDeposito))]
    public virtual DepositoEx Deposito { get; set; }
    #endregion
    }
}
