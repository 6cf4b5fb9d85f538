namespace ZalteRex.Torbevan.Modelo.Cotizaciones
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Enums;
	using Bases;

	/// <summary>
	/// Quote for one product, seat count and term, together with its priced lines.
	/// </summary>
	public class Cotizacion : BaseKeyFecha
    {
		/// <summary>
		/// Defaults to today's date, no product, one seat, annual term and maximum detail.
		/// </summary>
		public Cotizacion() : this(DateTime.Today, null, 1, Plazos.Anual, GradoDeDetalle.Maximo)
		{

		}
		/// <summary>
		/// Constructor para crear una instancia de una cotizacion.
		/// </summary>
		/// <param name="fecha"></param>
		/// <param name="producto"></param>
		/// <param name="puestos"></param>
		/// <param name="plazo"></param>
		/// <param name="detalle"></param>
		public Cotizacion(DateTime fecha, Producto producto, byte puestos, Plazos plazo, GradoDeDetalle detalle) : base(fecha)
		{
			Producto = producto;
			Puestos = puestos;
			Plazo = plazo;
			Detalle = detalle;
			// Total sums only lines whose Tipo is Producto or later in TiposRenglonesCotiz, so the
			// enum order decides which lines count. With the list empty, Total is 0.
			Renglones = new List<RenglonCotiz>();
		}
		/// <summary>
		/// Razon soacial del cliente, o toso el nombre del cliente.
		/// </summary>
		public string RazonSocial { get; set; }
		/// <summary>
		/// Direccion del electronico del cliente al que se pide la presupuesto.
		/// </summary>
		public string EMail { get; set; }
		/// <summary>
		/// El producto.
		/// </summary>
		public Producto Producto { get; }
		/// <summary>
		/// La puestos.
		/// </summary>
		public byte Puestos { get; }
		/// <summary>
		/// La plazo.
		/// </summary>
		public Plazos Plazo { get; }
		/// <summary>
		/// La detalle.
		/// </summary>
		public GradoDeDetalle Detalle { get; }
		/// <summary>
		/// Los renglones.
		/// </summary>
		public List<RenglonCotiz> Renglones { get; set; }
		/// <summary>
		/// El total.
		/// </summary>
		public decimal Total => Renglones.Where(r => r.Tipo >= TiposRenglonesCotiz.Producto).Sum(r => r.Importe);
		/// <summary>
		/// Devuelve la descripcion.
		/// </summary>
		public string Descripcion
		{
			get
			{
				// {0:D} is the long date format of the current culture. A null Producto or
				// RazonSocial prints as empty text.
				string txt = String.Format("{0:D}", Fecha) + Environment.NewLine + "Presupuesto dirigido a: " + this.RazonSocial + Environment.NewLine;
				txt = txt + String.Format("{0} {1}P {2}", Producto, Puestos, Plazo) + Environment.NewLine;
				this.Renglones.ForEach(r =>
								txt = txt + r + Environment.NewLine
							);
				// The 71 spaces line TOTAL up with the amount column. A negative total shows in
				// parentheses without a minus sign.
				txt = txt + new string(' ', 71) + String.Format("TOTAL: {0,14: $###,###,##0 ;($###,###,###)}", Total) + Environment.NewLine;
				return txt;
			}
		}
		/// <summary>
		/// Devuelve una cadena que representa la cotizacion.
		/// </summary>
		/// <returns>
		/// Una cadena que representa esta instancia.
		/// </returns>
		public override string ToString()
		{
			return String.Format("{0} {1}P {2}", Producto, Puestos, Plazo);
		}
	}
}
