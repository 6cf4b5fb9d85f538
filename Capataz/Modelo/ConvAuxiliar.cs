using System; using System.ComponentModel; using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema; using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Modelo
{
  //enumeraciones requeridas por objetos de esta dll
  public enum TipoDeDato 
  {
    /// <summary>
    /// Numeric is 0, so an unset TipoDeDato reads as Numeric.
    /// </summary>
    Numeric,
    Alphanumeric
  }

  public enum LengthType
  {
    /// <summary>
    /// Fixed is 0, the default value of an unset LengthType.
    /// </summary>
    Fixed,
    Variable
  } 
  
  //Enumeraciones requeridas por Bitacora y Status
  /// <summary>Define los estados de un pedido</summary>
  public enum EstadosDePedidos : byte
  { 
    /// <summary>Indefinido</summary>
    Indefinido,
    /// <summary>Ingresado</summary>
    Ingresado, 
    /// <summary>Aprobado</summary>
    Aprobado, 
    /// <summary>Cumplido</summary>
    Cumplido, 
    /// <summary>Cerrado</summary>
    Cerrado, 
    /// <summary>Anulado</summary>
    Anulado, 
    /// <summary>Revisado</summary>
    Revisado,
    /// <summary>Desaprobado</summary>
    Desaprobado
  };

  /// <summary>
  /// Declaration order fixes the numeric values: Video 0 through Linkedin 4. Inserting a member
  /// shifts the ones after it.
  /// </summary>
  public enum ContenidoRedSocial 
  {
    /// <summary>
    /// The Description codes are not the member names. For example, Facebook maps to FACE. Matching
    /// against stored text must use these codes.
    /// </summary>
    [Description("VIDEO")]
    Video, 
    [Description("BLOG")]
    Blog, 
    [Description("FACE")]
    Facebook,
    [Description("TWIT")]
    Twitter, 
    [Description("LINK")]
    Linkedin 
  }
    
  //Enumeracions requeridas por TaskVB
  public enum ModosDeEdicion
  {
    /// <summary>
    /// Each mode's Description is a single letter, O, M, E or R. Code that converts by letter needs
    /// all four to stay distinct.
    /// </summary>
    [Description("O")]
    Oculta, [Description("M")]
    Muestra, [Description("E")]
    EditaOpcional, [Description("R")]
    EditaObligatorio
  }
  
  
  /// <summary>Enumera el sentido en que un grupo ordena sus registros hijos</summary>
  /// <remarks>Ej: en un arbol se usa t_Orden para ordenar las ramas de un nodo</remarks>
  public enum Orden : byte
  {
    /// <summary>Indica que el valor actual no es válido</summary>
    [Description("")]
    Ninguno,
    /// <summary>Valor "A"</summary>
    [Description("A")]
    Ascendente,
    /// <summary>Valor "D"</summary>
    [Description("D")]
    Descendente
  }
  
  /// <summary>Enumerador de los módulos intergestión, usada en TiposDeEntidad</summary>/// 
  public enum ModulosTg : byte
  { 
    /// <summary>General</summary>
    General,
    /// <summary>Stock</summary>
    Stock, 
    /// <summary>Ventas</summary>
    Ventas, 
    /// <summary>Compras</summary>
    Compras,
    /// <summary>Tesorería</summary>
    Tesoreria, 
    /// <summary>Contabilidad</summary>
    Contabilidad,
    /// <summary>Activo Fijo</summary>
    ActivoFijo
  }

  /// <summary>Enumerador para el tipo de moneda</summary>
  public enum TipoMoneda 
  {
    /// <summary>Corriente</summary> 
    [Description("Corriente")]
    Corriente,
    /// <summary>Extranjera contable</summary> 
    [Description("Extranjera contable")]
    ExtranjeraContable,
    /// <summary>Otra moneda</summary>
    [Description("Otra moneda")]
    OtraMoneda
  }

  /// <summary>Enumera los lenguajes a usar en sp's, comandos sql y lenguajes .NET que se podrán
  /// brindar en una plataforma SaaS</summary>
  public enum Lenguaje
  {
    /// <summary>Lenguaje ninguno = 0</summary> 
    [Description("")]
    Ninguno,
    /// <summary>Lenguaje Transact SQL = 1</summary> 
    [Description("sql")]
    TransactSql,
    /// <summary>Lenguaje CSharp .NET Framework = 2</summary> 
    [Description("cs,dll")]
    CSharp,
    /// <summary>Lenguaje Visual FoxPro 9.0 = 9</summary> 
    [Description("prg,fxp")]
    VisualFoxPro9 = 9
  }

  /// <summary>Enumeración de los diferentes modos soportados para UbicarDesstkub</summary>
  public enum ModosDeStkUbi : short
  {
    /// <summary>
    /// Ninguno is 0, which is the default of an unset ModosDeStkUbi. The enum is short-based.
    /// </summary>
    Ninguno,
    /// <summary>Stocks solo se ubican en el area EnTransito</summary>
    SoloAreaEnTransito,
    /// <summary>Stocks se ubican en areas de recepcion salvo que la cuenta sea de venta, que va al area de despacho</summary>
    AreasDeRecepcionDespacho,
    /// <summary>Se desubican y ubican stocks en una ubicación única de picking que es por cuenta</summary>
    SoloPickingUbicacionUnica
  }
}
