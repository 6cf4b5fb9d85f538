namespace CAPATAZ.Modelo.IYD.Proyectos {

	/// <summary>
	/// Para el campo IyDPrPrecT.tipoagru
	/// </summary>
	public enum UsoAgrupacion {

		Indefinido             =0,

		DesdeOrigen            =1,

		SeleccionadoDesdeArticulo              =2,

		SeleccionadoPorUsuario              =3
	}

	/// <summary>
	/// Para el campo IyDPrPrecT.tipoarti
	/// </summary>
	public enum UsoArticuloOrigen {

		Indefinido             =0,

		DesdeOrigen            =1,

		/// <summary>
		/// Here user selection is 2, not 3 as in the other two Uso enums, since there is no
		/// from-article option.
		/// </summary>
		SeleccionadoPorUsuario              =2
	}

	/// <summary>
	/// Para el campo IyDPrPrecT.tipoitem
	/// </summary>
	public enum UsoUnidadMedida {

		Indefinido             =0,

		DesdeOrigen            =1,

		SeleccionadoDesdeArticulo              =2,

		SeleccionadoPorUsuario              =3
	}
}
