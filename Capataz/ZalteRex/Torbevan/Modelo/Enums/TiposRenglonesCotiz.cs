namespace ZalteRex.Torbevan.Modelo.Enums
{
	public enum TiposRenglonesCotiz : byte {
		/// <summary> Renglón totalizador </summary>
		SubTotal = 0,
		Alternativa = 5,
		/// <summary> Estos suman directamente. </summary>
		Producto = 10,
		/// <summary> Estos se totalizan como porcentajes. </summary>
		Accesorio = 20,
		/// <summary> Estos se totalizan como se configuran. </summary>
		Extra = 30,
		/// <summary> Utilizado en anuncios de ahorros </summary>
		Ahorros = 100,
		/// <summary>
		/// 110 and 120 are below 200, so these still add.
		/// </summary>
		PuestosGratisPorVolumen = 110, PuestosGratisPorCompraConjunta = 120,
		/// <summary> Los renglones mayores a 199 restan en vez de sumar </summary>
		Descuentos = 200,
		/// <summary>
		/// 210 and 220 are above 199, so these subtract like Descuentos.
		/// </summary>
		DescuentoPorCompraConjunta = 210,
		DescuentoPorActualizacionExtendida = 220,
	}
}
