namespace ZalteRex.Torbevan.Modelo.ListaDePrecios
{
	using System;
	using System.Collections.Generic;

	using Bases;

	/// <summary>
	/// Clase que agrupa los datos de una lista de precios, con los precios de lista de cada concepto que la compone.
	/// </summary>
	public class ListaDePrecios : BaseKeyFecha
	{
		/// <summary>
		/// Constructogr para crear una instancia de una lista de precios.
		/// </summary>
		/// <param name="fecha"></param>
		/// <param name="lineasProductos"></param>
		/// <param name="lineasAccesorios"></param>
		/// <param name="upgrades"></param>
		/// <param name="extras"></param>
		public ListaDePrecios(DateTime fecha, IReadOnlyCollection<RenglonProductoListaDePrecios> lineasProductos, IReadOnlyCollection<RenglonAccesorioListaDePrecios> lineasAccesorios, IReadOnlyCollection<RenglonUpgrade> upgrades, IReadOnlyCollection<RenglonExtra> extras) : base(fecha)
		{
			// Stores the collections exactly as passed. A null argument stays null and only
			// surfaces when the list is read.
			LineasProductos = lineasProductos;
			LineasAccesorios = lineasAccesorios;
			Upgrades = upgrades;
			Extras = extras;
		}

		/// <summary>
		/// Los renglones de los productos.
		/// </summary>
		public IReadOnlyCollection<RenglonProductoListaDePrecios> LineasProductos { get; }

		/// <summary>
		/// Renglones de los accesorios.
		/// </summary>
		public IReadOnlyCollection<RenglonAccesorioListaDePrecios> LineasAccesorios { get; }

		/// <summary>
		/// Devuelve los upgrades.
		/// </summary>
		public IReadOnlyCollection<RenglonUpgrade> Upgrades { get; }

		/// <summary>
		/// Avisos en pantalla.
		/// </summary>
		public IReadOnlyCollection<RenglonExtra> Extras { get; }
	}
}
