namespace ZalteRex.Torbevan.Modelo
{
	using System;
	using System.Collections.Generic;

	using CAPATAZ.Modelo.Infraestructura;
	using Enums;
	using Bases;

	/// <summary>
	/// Clase que agrupa los datos de un producto.
	/// </summary>
	public class Producto : BaseKeyCodigo, IEquatable<Producto>
	{
		/// <summary>
		/// Para guadar los productos que se declaran disponibles.
		/// </summary>
		public IReadOnlyCollection<ProcesoCz> ProcesosDisponibles { get; internal set; } = new HashSet<ProcesoCz>();
		/// <summary>
		/// Constructor para crear una instancia de un producto.
		/// </summary>
		/// <param name="codigo"></param>
		public Producto(string codigo):base(codigo)
		{
		}

		/// <summary>
		/// La descripcion.
		/// </summary>
		public override string Descripcion
		{
			// The text is built from enum names. "con" joins them only when the combinable value
			// is numerically greater than ProductoBase alone.
			get
			{
				string desc = "";
				if (ProductoBase != ProdutosBase.Ninguno && (byte)ProdutosCombinables > (byte)ProdutosCombinables.ProductoBase)
				{
					desc = desc + desc + ProductoBase.ToString().CamelToSpaces() + " con " + ProdutosCombinables.ToString().CamelToSpaces() + " " + Categoria.ToString().CamelToSpaces();
				}
				else
				{
					desc = desc + desc + ProductoBase.ToString().CamelToSpaces() + " " + ProdutosCombinables.ToString().CamelToSpaces() + " " + Categoria.ToString().CamelToSpaces();
				}
				// These replacements strip the Ninguno and ProductoBase names, whether followed by
				// a space or by ", ". Any remaining ", " between combined names becomes "/", for
				// example "Mantenimiento/Calidad".
				desc = desc.Replace(ProdutosCombinables.Ninguno.ToString().CamelToSpaces() + " ", "");
				desc = desc.Replace(ProdutosCombinables.ProductoBase.ToString().CamelToSpaces() + " ", "");
				desc = desc.Replace(ProdutosCombinables.Ninguno.ToString().CamelToSpaces() + ", ", "");
				desc = desc.Replace(ProdutosCombinables.ProductoBase.ToString().CamelToSpaces() + ", ", "");
				desc = desc.Replace(", ", "/");
				return desc;
			}
		}

		/// <summary>
		/// Devuelve la categoria.
		/// </summary>
		/// <value>La categoria.</value>
		public Categoria Categoria { get; internal set; }

		/// <summary>
		/// Devuelve el producto base.
		/// </summary>
		/// <value>El producto base.</value>
		public ProdutosBase ProductoBase { get; internal set; }

		/// <summary>
		/// Devuelve los productos combinables.
		/// </summary>
		/// <value>Los productos combinables.</value>
		public ProdutosCombinables ProdutosCombinables { get; internal set; }

		/// <summary>
		/// Indica si el producto es una combinación de productos.
		/// </summary>
		/// <returns></returns>
		public bool EsCombinacion => ProdutosCombinables != ProdutosCombinables.Ninguno && ((byte)ProdutosCombinables & ((byte)ProdutosCombinables - 1))!=0;

		public bool Empresarial => ProductoBase == ProdutosBase.Empresarial;
		public bool Proyectos => ProductoBase == ProdutosBase.Empresarial;
		/// <summary>
		/// These tiers are cumulative: each one is also true for every base listed before it. For
		/// example, Empresarial counts as Industrias, Comercios and Framework.
		/// </summary>
		public bool Industrias => ProductoBase == ProdutosBase.Empresarial || ProductoBase == ProdutosBase.Industrias;
		public bool Comercios => ProductoBase == ProdutosBase.Empresarial || ProductoBase == ProdutosBase.Industrias || ProductoBase == ProdutosBase.Comercios;
		public bool Framework => ProductoBase == ProdutosBase.Empresarial || ProductoBase == ProdutosBase.Industrias || ProductoBase == ProdutosBase.Comercios || ProductoBase == ProdutosBase.Framework;
		public bool FrameworkSinMda => ProductoBase == ProdutosBase.Empresarial || ProductoBase == ProdutosBase.Industrias || ProductoBase == ProdutosBase.Comercios || ProductoBase == ProdutosBase.Framework || ProductoBase == ProdutosBase.FrameworkSinMesaDeAyuda;
		public bool Flex30Renov => ProductoBase == ProdutosBase.Flex30EmpresRenov;
		public bool Flex30 => ProductoBase == ProdutosBase.Flex30;
		public bool Flex20 => ProductoBase == ProdutosBase.Flex20;
		public bool Flex10 => ProductoBase == ProdutosBase.Flex10;
		/// <summary>
		/// Flex tiers are not cumulative; each matches only its own base.
		/// </summary>
		public bool EsFlex => Flex10 || Flex20 || Flex30 || Flex30Renov;

		/// <summary>
		/// Each test is true when all bits of that flag are set, so several can be true at once.
		/// EsCombinacion is true when more than one bit is set, because x &amp; (x - 1) clears the
		/// lowest one. For example, 6 &amp; 5 = 4.
		/// </summary>
		public bool Mantenimiento => (ProdutosCombinables & ProdutosCombinables.Mantenimiento) == ProdutosCombinables.Mantenimiento;
		public bool Calidad => (ProdutosCombinables & ProdutosCombinables.Calidad) == ProdutosCombinables.Calidad;
		public bool Ubicaciones => (ProdutosCombinables & ProdutosCombinables.Ubicaciones) == ProdutosCombinables.Ubicaciones;
		public bool Servicio => (ProdutosCombinables & ProdutosCombinables.Servicios) == ProdutosCombinables.Servicios;
		public bool Bpm => (ProdutosCombinables & ProdutosCombinables.BPM) == ProdutosCombinables.BPM;

		///<summary>
		/// Crear una copia de este producto.
		/// </summary>
		///<returns>Devuelve una copia de este producto.</returns>
		public Producto Clone() => (Producto)MemberwiseClone();

		/// <summary>
		/// Métdo para determinar la igualdad desde un punto de vista tipos de valor..
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public bool Equals(Producto p)
		{
			// Only Categoria, ProductoBase and ProdutosCombinables are compared. Codigo and
			// ProcesosDisponibles are ignored, so products with different codes can be equal.
			if (p != null)
			{
				if (p.Categoria.Equals(Categoria))
				{
					if (p.ProductoBase.Equals(ProductoBase))
					{
						return p.ProdutosCombinables.Equals(ProdutosCombinables);
					}
				}
			}
			return false;
		}
	}
}
