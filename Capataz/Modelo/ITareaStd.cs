namespace CAPATAZ.Modelo {
/// <summary>Interfaz basica para implementar buscadores por tablas.</summary>
/// <remarks>Secuencia:1ro se insertó para uso con Ordenes de trabajo.</remarks>
public interface ITareaStd {
  /// <summary>Codigo de tarea</summary>
  string Codigo { get; set; }
  /// <summary>Descripcion de tarea</summary>
  string Descripcion { get; set; }
  /// <summary>Observaciones sobre la tarea</summary>
  string Observacion { get; set; }
  /// <summary>Tarifa fija si la empresa usa moneda corriente unica (227 empresas)</summary>
  decimal Costo { get; set; }
  /// <summary>Indica que la empresa usa una moneda corriente sin conversión (227), toma precio fijo</summary>
  bool MonedaCorriente { get; set; }
  /// <summary>Precio fijo de la tarifa si la empresa usa moneda corriente unica (227)</summary>
  decimal PrecioFijo { get; set; }
  /// <summary>Porcentaje de utilidad a aplicar sobre el costo</summary>
  decimal PorcentajeUtilidad { get; set; }
  /// <summary>Código de moneda para el importe del total de horas de actividad del insumo importado</summary>
  string CodigoMoneda { get; set; }
  /// <summary>Cotización de la moneda correspondiente al recurso, para obtener el precio final</summary>
  decimal CotizacionMoneda { get; set; }
  /// <summary>Campo para traer de a.o.i.p.</summary>
  decimal CantidadMoneda { get; set; }
  /// <summary>Campo para traer de a.o.i.p.</summary>
  decimal CantidadMonedaExtranjera { get; set; }
  /// <summary>Indica si la tarea esta habilitada actualmente para su uso</summary>
  bool Habilitada { get; set; }
}
}
