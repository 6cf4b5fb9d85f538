namespace CAPATAZ.Modelo.VYC.Compras {
	/// <summary>
	/// Enumerado para identificar el estado de las ordenes de compras
	/// </summary>
	public enum EstadosDeOrdenesDeCompra:short {

		/// <summary>
		/// Values are stored as short; the annulled states 5 to 7 pair with Generada, Autorizada
		/// and Emitida at 1 to 3.
		/// </summary>
		Indefinido           =0,

		Generada             =1,

		Autorizada           =2,

		Emitida              =3,

		Desautorizada        =4,

		GeneradaAnulada      =5,

		AutorizadaAnulada    =6,

		EmitidaAnulada       =7,

		EmitidaCerrada       =8,

		AutorizadaParcial    =9,

		Cumplida         =10,

		Cerrada          =11
	} // end enum EstadosDeOrdenesDeCompra

	/// <summary>
	/// Enumerado para los estados de las solicitudes de compras
	/// </summary>
	public enum EstadosDeSolicitudesDeCompra:byte {

		/// <summary>
		/// Unlike purchase orders, Cumplida is 7 and Cerrada 8 here.
		/// </summary>
		Indefinido           =0,

		Ingresada            =1,

		Revisada             =2,

		Autorizada           =3,

		AutorizadaParcial    =4,

		EnCurso              =5,

		Desautorizada        =6,

		Cumplida         =7,

		Cerrada          =8,

		Anulada          =9
	} // end EstadosDeSolicitudesDeCompra
}
