namespace ZalteRex.Torbevan.Modelo
{
	using System;

	using Bases;

	/// <summary>
	/// Esta clase mantiene el valor base del producto.
	/// </summary>
	public class PrecioBase : BaseKeyFecha
	{
		/// <summary>
		/// Constructor para crear una instancia de un precio base de un producto.
		/// </summary>
		/// <param name="fecha"></param>
		/// <param name="precio"></param>
		public PrecioBase(DateTime fecha, decimal precio) : base(fecha)
		{
			// In ToString, the "/" in the date format is the current culture's date separator. The
			// price uses invariant culture, right-aligned to ten characters, so 1500.5 gets four
			// leading spaces.
			Precio = precio;
		}

		/// <summary>
		/// El precio.
		/// </summary>
		/// <value>El precio.</value>
		public decimal Precio { get; }

		/// <summary>
		/// Devuelve un tipo cadena.
		/// </summary>
		/// <returns></returns>
		public override string ToString() => String.Format("{0:yyyy/MM/dd}", Fecha) + " " + Precio.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(10);
	}
}
