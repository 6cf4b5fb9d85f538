/*
 * Builds one immutable quotation line from a product, an accessory, an extra or a typed amount,
 * and formats it as a fixed-width text row. Each constructor fills a different set of quantity,
 * price and percentage, and Importe derives the line total from whichever is set. In the
 * typed-amount constructors, types from Ahorros upward get a negative price and types from
 * Descuentos upward get a negative percentage, so those lines subtract.
 */
using System;

using ZalteRex.Torbevan.Modelo.Bases;
using ZalteRex.Torbevan.Modelo.Enums;
using ZalteRex.Torbevan.Modelo.ListaDePrecios;

namespace ZalteRex.Torbevan.Modelo.Cotizaciones
{
	public class RenglonCotiz
	{
		public RenglonCotiz(BaseKeyCodigo producto, Byte cantidad, Decimal precio, Decimal valor, Byte puestos)
		{
			Tipo = TiposRenglonesCotiz.Producto;
			Codigo = producto.Codigo;
			Descripcion = producto.Descripcion + " " + puestos.ToString() + " Puestos";
			Cantidad = cantidad;
			// Prices are rounded to whole units before Importe multiplies them.
			Precio = Math.Round(precio, 0);
			ValorProducto = Math.Round(valor, 0);
		}
		public RenglonCotiz(BaseKeyCodigo accesorio, Decimal porcentaje, Decimal baseCalculo)
		{
			Tipo = TiposRenglonesCotiz.Accesorio;
			Codigo = accesorio.Codigo;
			Descripcion = accesorio.Descripcion;
			Porcentaje = porcentaje;
			Precio = Math.Round(baseCalculo, 0);
		}
		public RenglonCotiz(RenglonExtra renglon)
		{
			Tipo = TiposRenglonesCotiz.Extra;
			Codigo = renglon.Codigo;
			Descripcion = renglon.Descripcion;
			Cantidad = 1;
			Precio = Math.Round(renglon.Precio.Precio, 0);
		}
		public RenglonCotiz(TiposRenglonesCotiz tipoReng, Decimal porcentaje, Decimal baseCalculo)
		{
			Tipo = tipoReng;
			Codigo = "";
			Descripcion = tipoReng.ToString().CamelToSpaces();
			// Discount types store a negative percentage so that Importe subtracts, while the base
			// price stays positive.
			if (tipoReng >= TiposRenglonesCotiz.Descuentos)
				Porcentaje = -porcentaje;
			else
				Porcentaje = porcentaje;
			Precio = Math.Round(baseCalculo, 0);
		}
		public RenglonCotiz(TiposRenglonesCotiz tipoReng, Byte cantidad, Decimal importe)
		{
			Tipo = tipoReng;
			Codigo = "";
			Descripcion = tipoReng.ToString().CamelToSpaces();
			Cantidad = cantidad;
			// Types at or above Ahorros store a negative unit price, and a zero quantity divides
			// by 1. For example, importe 900 with cantidad 3 gives a price of -300.
			if (tipoReng >= TiposRenglonesCotiz.Ahorros)
				Precio = -Math.Round((importe / (cantidad == 0 ? 1 : cantidad)), 0);
			else
				Precio = Math.Round((importe / (cantidad == 0 ? 1 : cantidad)), 0);
		}
		public RenglonCotiz(TiposRenglonesCotiz tipoReng, Decimal importe)
			: this(tipoReng, importe, null) { }
		public RenglonCotiz(TiposRenglonesCotiz tipoReng, Decimal importe, String descripcionAdicional)
		{
			Tipo = tipoReng;
			Codigo = "";
			Descripcion = tipoReng.ToString().CamelToSpaces();
			if (!String.IsNullOrEmpty(descripcionAdicional))
				Descripcion += " " + descripcionAdicional;
			if (tipoReng >= TiposRenglonesCotiz.Ahorros)
				Precio = -importe;
			else
				Precio = importe;
		}
		public TiposRenglonesCotiz Tipo { get; }
		public String Codigo { get; }
		public String Descripcion { get; }
		public Byte Cantidad { get; }
		public Decimal Precio { get; }
		public Decimal ValorProducto { get; }
		public Decimal Porcentaje { get; }
		public Decimal Importe
		{
			get
			{
				// A non-zero quantity is used first, then the percentage as a fraction, then 1.
				// For example, Porcentaje -10 with Precio 5000 gives -500.
				Decimal cant = Cantidad != 0 ? Cantidad : Porcentaje != decimal.Zero ? Porcentaje / 100M : decimal.One;
				return Math.Round((cant * Precio), 0);
			}
		}
		public override String ToString()
		{
			String linea = String.Format("{0,-5}", Codigo);
			// SubTotal rows right-align the description so that the label sits against the
			// amounts.
			if (Tipo == TiposRenglonesCotiz.SubTotal)
				linea += String.Format(" {0,48}  ", Descripcion);
			else
				linea += String.Format(" {0,-50}", Descripcion);
			// The middle column shows quantity and unit price, or percentage and base, or blanks
			// of the same width.
			if (Cantidad != 0)
				linea += String.Format(" {0,4:####}  {1,14: $###,###,##0 ;($###,###,###)}", Cantidad, Precio);
			else if (Porcentaje != decimal.Zero)
				linea += String.Format("{0,5:##0.0}% {1,14: $###,###,##0 ;($###,###,###)}", Porcentaje, Precio);
			else
				linea += new String(' ', 21);
			return String.Format("{0} {1,14:$###,###,##0 ;($###,###,###)} ", linea, Importe);
		}
	}
}
