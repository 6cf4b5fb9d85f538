namespace CAPATAZ.Modelo.UBI {
	/// <summary>
	/// Enumerado para definir las areas de ubicaciones.
	/// </summary>
	public enum AreasDeUbicaciones:sbyte {

		Ninguna= 0,

		Unica =1,

		/// <summary>
		/// Negative values mark the reception and despatch areas, which the sbyte underlying type
		/// allows.
		/// </summary>
		Recepcion   =-1,

		Despacho    =-2,

		Ubicaciones = 9,

		Todas     = 127
	}
}
