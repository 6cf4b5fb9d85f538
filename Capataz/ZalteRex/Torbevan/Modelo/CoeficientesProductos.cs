namespace ZalteRex.Torbevan.Modelo
{
	using System;
	using System.Collections.Generic;


	using Enums;
	using Bases;

	/// <summary>
	/// Parámetros para el calculo de precios de productos.
	/// </summary>
	public class CoeficientesProductos : BaseKeyFecha
	{
		/// <summary>
		/// Constructor para crear una instancia de un conjunto de coeficientes para un producto.
		/// </summary>
		/// <param name="fecha">La fecha de validez de estos coeficientes.</param>
		public CoeficientesProductos(DateTime fecha) : base(fecha)
		{
			// Every table starts empty and must be filled for each key that will be looked up,
			// because the indexer throws KeyNotFoundException on a missing key. Adding a key twice
			// with Add throws ArgumentException. Category multipliers are relative to Plus: in the
			// 2017 sets Gold is 1.25 against Plus at 1.00.
			MonoPorProductoBase = new Dictionary<ProdutosBase, decimal>();
			PuestoPorProductoBase = new Dictionary<ProdutosBase, decimal>();
			MonoPorProductoCombinable = new Dictionary<ProdutosCombinables, decimal>();
			PuestoPorProductoCombinable = new Dictionary<ProdutosCombinables, decimal>();
			BasePorCategoria = new Dictionary<Categoria, decimal>();
			PuestoPorCategoria = new Dictionary<Categoria, decimal>();
		}

		/// <summary>
		/// Multiplicador para calcular el monto de cada puesto adicional al primero.
		/// </summary>
		public decimal Puesto { get; set; }

		/// <summary>
		/// Multiplicador para calcular el monto del segundo puesto.
		/// </summary>
		public decimal Multi2P { get; set; }

		/// <summary>
		/// Multiplicador para calcular el monto del tercer puesto.
		/// </summary>
		public decimal Multi3P { get; set; }
		/// <summary>
		/// Multiplicador para calcular la diferencia de precio al actualizar de categoria que se utiliza cuando el costo
		/// de la licencia original o el actualizado son del tipo mono usuario.
		/// </summary>
		public decimal MultaUpgradeCategoria { get; set; }

		/// <summary>
		/// Multiplicador para calcular la diferencia de precio al actualizar de version mono o adicional de un producto
		/// no combinado a la version multi de otro producto.
		/// </summary>
		public decimal MultaUpgrade3P { get; set; }

		/// <summary>
		/// Multiplicador para calcular la diferencia de precio al actualizar de la licencia mono usuario de un producto
		/// no combinado a la version multi de otro producto no combinado.
		/// </summary>
		public decimal MultaUpgradeMulti { get; set; }

		/// <summary>
		/// Multiplicador para calcular la diferencia de precio al actualizar de la licencia mono usuario de un producto
		/// no combinado a la version multi del mismo producto no de capacidad multi por primera vez.
		/// </summary>
		public decimal MultaUpgradeProducto { get; set; }

		/// <summary>
		/// Multiplicadores para considerar el costo de cada combinacion de producto base y categorias.
		/// </summary>
		public Dictionary<Categoria, decimal> BasePorCategoria { get; set; }
		/// <summary>
		/// Multiplicadores para calcular el costo de cada puesto adicional al primero del producto base combinado con cada categoria.
		/// </summary>
		public Dictionary<Categoria, decimal> PuestoPorCategoria { get; set; }
		/// <summary>
		/// Multiplicadorea para calcular el costo de cada producto base combinado con un usuario.
		/// </summary>
		public Dictionary<ProdutosBase, decimal> MonoPorProductoBase { get; set; }
		/// <summary>
		/// Multiplicadorea para calcular el costo de cada producto base combinado con cualquier numero de usurios.
		/// </summary>
		public Dictionary<ProdutosBase, decimal> PuestoPorProductoBase { get; set; }
		/// <summary>
		/// Multiplicadorea para calcular el costo de cada producto combinable combinado con un usuario.
		/// </summary>
		public Dictionary<ProdutosCombinables, decimal> MonoPorProductoCombinable { get; set; }
		/// <summary>
		/// Multiplicadorea para calcular el costo de cada producto combinable combinado con cualquier numero de usuarios.
		/// </summary>
		public Dictionary<ProdutosCombinables, decimal> PuestoPorProductoCombinable { get; set; }
		/// <summary>
		/// Multiplicador para calcular el costo de licenciar más de un producto base juntos.
		/// </summary>
		/// <remarks>Este multi se aplica sobre el precio base de los productos individuales que se adquieren.</remarks>
		public decimal CompraInicialCombinada { get; set; }
		/// <summary>
		/// Multiplicador para calcular el costo extra de los productos base adicionales al primero segun el rango por precio de venta.
		/// </summary>
		public decimal CompraProductoAdicionalMenor { get; set; }
		/// <summary>
		/// Multiplicador para calcular el costo extra de los productos base adicionales al primero segun el rango por precio de venta.		
		/// </summary>
		public decimal CompraProductoAdicionalMayor { get; set; }
	}
}
