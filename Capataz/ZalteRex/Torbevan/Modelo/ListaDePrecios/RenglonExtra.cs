namespace ZalteRex.Torbevan.Modelo.ListaDePrecios
{
	using Bases;

	/// <summary>
	/// Clase que agrupa los datos de un item adicional a los productos en una lista de precios, por ejemplo para capacitaciones.
	/// </summary>
	public class RenglonExtra : BaseKeyCodigo
	{
		/// <summary>
		/// Constructor que crea una instancia de un item adicional a los productos.
		/// </summary>
		/// <param name="codigo"></param>
		/// <param name="descripcion"></param>
		/// <param name="precio"></param>
		public RenglonExtra(string codigo, string descripcion, PrecioBase precio) : base(codigo)
		{
			// The row is keyed by codigo, not by date. Its amount comes as a dated PrecioBase, so
			// the extra carries its own price date separately from the row key.
			Descripcion = descripcion;
			Precio = precio;
		}

		/// <summary>
		/// Gets the descripcion
		/// </summary>
		/// <value>
		/// La descripcion.
		/// </value>
		public override string Descripcion { get; }
		/// <summary>
		/// Gets the precio.
		/// </summary>
		/// <value>
		/// El precio.
		/// </value>
		public PrecioBase Precio { get; }
	}
}
