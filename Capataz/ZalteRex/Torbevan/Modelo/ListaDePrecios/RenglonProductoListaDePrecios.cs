namespace ZalteRex.Torbevan.Modelo.ListaDePrecios
{
	using System;

	using Bases;

	/// <summary>
	/// Clase que agrupa los datos de un precio de un producto dado pertenece a una lista de precios.
	/// </summary>
	public class RenglonProductoListaDePrecios : BaseKeyFecha
	{
		/// <summary>
		/// Constructor para crear una instancia de un producto con los datos de los precios que se desprenden de la lista de precios.
		/// </summary>
		/// <param name="fecha"></param>
		/// <param name="producto"></param>
		public RenglonProductoListaDePrecios(DateTime fecha, Producto producto) : base(fecha)
		{
			// Only the product is set here. Every price property stays zero until it is assigned
			// through its internal setter, so a row read before that shows zero prices.
			Producto = producto;
		}

		/// <summary>
		/// El producto.
		/// </summary>
		public Producto Producto { get; }
		/// <summary>
		/// Devuelve el mono.
		/// </summary>
		public decimal Mono { get;  internal set; }
		/// <summary>
		/// Devuelve el multi02p.
		/// </summary>
		public decimal Multi02P { get;  internal set; }
		/// <summary>
		/// Devuelve el multi03p.
		/// </summary>
		public decimal Multi03P { get;  internal set; }
		/// <summary>
		/// Devuelve el multi05p.
		/// </summary>
		public decimal Multi05P { get;  internal set; }
		/// <summary>
		/// Devuelve el multi10p.
		/// </summary>
		public decimal Multi10P { get;  internal set; }
		/// <summary>
		/// Devuelve el multi15p.
		/// </summary>
		public decimal Multi15P { get;  internal set; }
		/// <summary>
		/// Devuelve el multi20p.
		/// </summary>
		public decimal Multi20P { get;  internal set; }
		/// <summary>
		/// Devuelve el puesto.
		/// </summary>
		public decimal Puesto { get;  internal set; }
		/// <summary>
		/// Paquete misc.
		/// </summary>
		public decimal Pack5P { get;  internal set; }
		/// <summary>
		/// Devuelve el upg1a2p.
		/// </summary>
		public decimal Upg1a2P { get;  internal set; }
		/// <summary>
		/// Devuelve el upg1a3p.
		/// </summary>
		public decimal Upg1a3P { get;  internal set; }
		/// <summary>
		/// Devuelve el upg 2a 3p.
		/// </summary>
		public decimal Upg2a3P { get;  internal set; }
	}
}
