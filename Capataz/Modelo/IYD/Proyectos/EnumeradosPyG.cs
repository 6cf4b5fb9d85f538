namespace CAPATAZ.Modelo.IYD.Proyectos {
	using System.ComponentModel;

	/// <summary>
	/// Para el campo IyDPrCertifT.tipocert
	/// </summary>
	public enum TipoDeCertificacion {

		/// <summary>
		/// Values are not in declaration order; the number is what is stored in tipocert, so keep
		/// each member's value fixed.
		/// </summary>
		Desconocido         = 0,

		RemNoFacturable     = 2,

		PedSinRem	        = 4,

		PedConRem	        = 3,

		Anticipo			= 1
	}

	public enum TipoDeGasto : byte {
		Importe          =0           ,
		Porcentaje       =1        ,
		CantidadConPrecio=2
	}

	/// <summary>
	/// Indica como se determinó el importe parcial o acumulado 
	/// a certificar, para proyectos facturados.
	/// </summary>
	public enum OrigenImporteCertificacion : byte {
		[Description( "" )]        Desconocido   = 0,
		[Description("ORDEN_DE_COMPRA")]OrdenDeCompra = 1,
		[Description( "COTIZADO" )]                Cotizacion  = 2
	};

	public enum TipoDeRubro : byte {
		/// <summary>
		/// No corresponde a un costo.
		/// </summary>
		Indeterminado        = 0,
		/// <summary>
		/// Values 1 to 4 are the real cost categories; 127 and 128 only mark line kinds, and 128
		/// fits because the underlying type is byte.
		/// </summary>
		Materiales			= 1,
		OperacionesDeMat		= 2,
		Operaciones			= 3,
		OtrosCostos			= 4,
		/// <summary>
		/// No representa un rubro, pero sirve para identificar que linea es de item y no de rubro
		/// </summary>
		CostosDelItem       = 127,
		/// <summary>
		/// No representa un rubro, pero sirve para identificar que linea es rubro de gasto del proyecto
		/// </summary>
		GastosDelProyecto   = 128
	}
}
