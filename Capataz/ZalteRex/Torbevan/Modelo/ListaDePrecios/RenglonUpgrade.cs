namespace ZalteRex.Torbevan.Modelo.ListaDePrecios
{
	using Bases;

	/// <summary>
	/// Clase que agrupa los accesorios que informan los costos de las actualizaciones de un producto al otro.
	/// </summary>
	public class RenglonUpgrade : BaseKeyCodigo
	{
		/// <summary>
		/// Constructor para crear las instancias del costo de las actualizaciones de un producto a otro.
		/// </summary>
		/// <param name="codigo"></param>
		/// <param name="descripcion"></param>
		/// <param name="porcentaje"></param>
		public RenglonUpgrade(string codigo, string descripcion, decimal porcentaje) : base(codigo)
		{
			// The row is keyed by codigo and stores the percentage as given, with no range check.
			Descripcion = descripcion;
			Porcentaje = porcentaje;
		}

		/// <summary>
		/// La descripcion.
		/// </summary>
		public override string Descripcion { get; }

		/// <summary>
		/// El porcentaje.
		/// </summary>
		public decimal Porcentaje { get; }
	}
}
