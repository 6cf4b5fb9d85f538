namespace ZalteRex.Torbevan.Modelo
{
	using System;

	using System.ComponentModel.DataAnnotations;

	using Enums;
	using Bases;

	/// <summary>
	/// Clase que agrupa los datos de un producto para cotizar.
	/// </summary>
	public class ProductoCotizable : BaseKeyCodigo, ICloneable
	{
		/// <summary>
		/// These fields hold only what was set directly. The getters add the implied tiers:
		/// Empresarial and Proyectos mirror each other, each lower tier includes the ones above it,
		/// and Framework is also true when any Flex or vertical package is set. A property can
		/// therefore read true while its field is false.
		/// </summary>
		bool _empresarial;
		bool _proyectos;
		bool _industrias;
		bool _comercios;
		bool _framework;
		bool _frameworkSinMda;
		bool _alarmas;
		/// <summary>
		/// Only one Flex tier reads true at a time. The highest one set wins, and any
		/// Comercios-level tier suppresses them all.
		/// </summary>
		bool _flex30Renov;
		bool _flex30;
		bool _flex20;
		bool _flex10;

		/// <summary>
		/// Constructor para crear una instancia de un producto cotizable.
		/// </summary>
		public ProductoCotizable() : this("")
		{

		}
		/// <summary>
		/// Constructor para crear una instancia de un producto cotizable.
		/// </summary>
		/// <param name="codigo"></param>
		public ProductoCotizable(string codigo) : base(codigo)
		{
			// The Range attributes are only checked by validation, not by the setters. These
			// defaults keep a new instance in range and make Plazo equal (Plazos)1.
			Puestos = 1;
			Años = 1;
		}

		/// <summary>
		/// Recomputed on every read from the current flags. Descripcion omits the base name when
		/// its numeric value is not positive.
		/// </summary>
		ProdutosBase ProdutoBase => GetProductoBase(this);
		/// <summary>
		/// La descripcion.
		/// </summary>
		public override string Descripcion => (((int)ProdutoBase > 0) ? ProdutoBase.ToString() : "") + String.Format(" {0}", GetProductosCombinables(this, GetProductoBase(this))) + String.Format(" {0}P", Puestos);

		/// <summary>
		/// Verdad si es actualización a Gold, el valor por defecto es uno Plus único.
		/// </summary>
		public bool Gold { get; set; }
		/// <summary>
		/// Devuelve la categoria.
		/// </summary>
		/// <value>La categoria.</value>
		public Categoria Categoria => (Gold) ? Categoria.Gold : Categoria.Plus;

		/// <summary>
		/// Obtiene o establece cuantos puestos tendrá el producto.
		/// </summary>
		/// <value>
		/// Cantidad de puestos.
		/// </value>
		[Range(1, 255)]
		public byte Puestos { get; set; }

		/// <summary>
		/// Obtiene o establece el estado del contrato.
		/// </summary>
		/// <value>
		/// El estado del contrato.
		/// </value>
		public EstadoContrato Estado { get; set; }

		/// <summary>
		/// Obtiene o establece por cuantos años se aplicará la licencia del producto.
		/// </summary>
		/// <value>
		/// Vigencia de los productos.
		/// </value>
		[Range(1, 5)]
		public byte Años { get; set; }
		/// <summary>
		/// Devuelve el plazo.
		/// </summary>
		/// <value>El plazo.</value>
		public Plazos Plazo => (Plazos)Años;

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Empresarial.
		/// </summary>
		/// <value><c>true</c> si es Empresarial; demás <c>false</c>.</value>
		public bool Empresarial { get => (_proyectos || _empresarial); set => _empresarial = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Proyectos.
		/// </summary>
		/// <value><c>true</c> si es Proyectos; demás <c>false</c>.</value>
		public bool Proyectos { get => (_empresarial || _proyectos); set => _proyectos = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Industrias.
		/// </summary>
		/// <value><c>true</c> si es Industrias; demás <c>false</c>.</value>
		public bool Industrias { get => (Proyectos || _industrias); set => _industrias = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Comercios.
		/// </summary>
		/// <value><c>true</c> si es Comercios; demás <c>false</c>.</value>
		public bool Comercios { get => (Industrias || _comercios); set => _comercios = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Framework.
		/// </summary>
		/// <value><c>true</c> si es Framework; demás <c>false</c>.</value>
		public bool Framework { get => (Comercios || AlgunFlex || AlgunProductoVertical || _framework); set => _framework = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Framework sin mesa de ayuda.
		/// </summary>
		public bool FrameworkSinMda { get => (Framework || _frameworkSinMda); set => _frameworkSinMda = value; }

		/// <summary>
		/// Devuelve o establece el valor si el producto será licenciado framework en vez de modular.
		/// </summary>
		/// <value>
		///   <c>true</c> si es solo framework; Otherwise, <c>false</c>.
		/// </value>
		public bool EsSoloFramework => (_framework || _frameworkSinMda) && (!AlgunFlex && !AlgunProductoVertical);

		/// <summary>
		/// Devuelve un valor indicando si algüno de los paquetes de Flex en sus distintas naturalezas fué combinado.
		/// </summary>
		bool AlgunFlex => Flex30Renov || Flex30 || Flex20 || Flex15 || Flex10 || Flex07;
		/// <summary>
		/// Devuelve un valor indicando si alguno de los paquetes de productos verticales dada su naturaleza ea combinado.
		/// </summary>
		bool AlgunProductoVertical => Mantenimiento || Calidad || Ubicaciones || Servicio || Bpm;

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Alarmas.
		/// </summary>
		/// <value><c>true</c> si es Alarmas; demás <c>false</c>.</value>
		public bool Alarmas { get => (FrameworkSinMda || _alarmas); set => _alarmas = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Flex30Renov.
		/// </summary>
		/// <value><c>true</c> si es Flex30Renov; demás <c>false</c>.</value>
		public bool Flex30Renov { get => (_flex30Renov && !Comercios); set => _flex30Renov = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Flex30.
		/// </summary>
		/// <value><c>true</c> si es Flex30; demás <c>false</c>.</value>
		public bool Flex30 { get => (_flex30 && !Flex30Renov && !Comercios); set => _flex30 = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Flex20.
		/// </summary>
		/// <value><c>true</c> si es Flex20; demás <c>false</c>.</value>
		public bool Flex20 { get => (_flex20 && !Flex30 && !Flex30Renov && !Comercios); set => _flex20 = value; }

		/// <summary>
		/// Devuelve o establece el valor de si el producto es Flex10.
		/// </summary>
		/// <value><c>true</c> si es Flex10; demás <c>false</c>.</value>
		public bool Flex10 { get => (_flex10 && !Flex20 && !Flex30 && !Flex30Renov && !Comercios); set => _flex10 = value; }
		/// <summary>
		/// Se mantien aquì sólo p/ compatibilidad con el modelo de datos.
		/// </summary>
		/// <value>
		///   <c>true</c> si es Flex07; demás <c>false</c>.
		/// </value>
		public bool Flex07 { get; set; }
		/// <summary>
		/// Se mantien aquì sólo p/ compatibilidad con el modelo de datos.
		/// </summary>
		/// <value>
		///   <c>true</c> si es Flex15; demás <c>false</c>.
		/// </value>
		public bool Flex15 { get; set; }

		/// <summary>
		/// Devuelve o establece el valor de si es el producto mas un por un paquete Mantenimiento.
		/// </summary>
		/// <value><c>true</c> si es Mantenimiento; demás <c>false</c>.</value>
		public bool Mantenimiento { get; set; }

		/// <summary>
		/// Devuelve o establece el valor de si es el producto mas un por un paquete Calidad.
		/// </summary>
		/// <value><c>true</c> si es Calidad; demás <c>false</c>.</value>
		public bool Calidad { get; set; }

		/// <summary>
		/// Devuelve o establece el valor de si es el producto mas un por un paquete Ubicaciones.
		/// </summary>
		/// <value><c>true</c> si es Ubicaciones; demás <c>false</c>.</value>
		public bool Ubicaciones { get; set; }

		/// <summary>
		/// Devuelve o establece el valor de si es el producto mas un por un paquete Servicios.
		/// </summary>
		/// <value><c>true</c> si es Servicios; demás <c>false</c>.</value>
		public bool Servicio { get; set; }

		/// <summary>
		/// Devuelve o establece el valor de si es el producto mas un por un paquete BPM.
		/// </summary>
		/// <value><c>true</c> si es Bpm; demás <c>false</c>.</value>
		public bool Bpm { get; set; }

		/// <summary>
		/// Convierte un producto cotizable en un nuevo producto y se desprecian algunos de sus atributos.
		/// </summary>
		/// <param name="productoCotizable"></param>
		public static explicit operator Producto(ProductoCotizable productoCotizable)
		{
			// Puestos, Años and Estado are not carried over. Categoria is derived from Gold.
			Producto producto = new Producto(productoCotizable.Codigo)
			{
				Categoria = productoCotizable.Categoria,
				ProductoBase = GetProductoBase(productoCotizable)
			};
			// The base must be known first, because it decides whether the ProductoBase bit is
			// set.
			producto.ProdutosCombinables = GetProductosCombinables(productoCotizable, producto.ProductoBase);
			return producto;
		}

		/// <summary>
		/// Devuelve el producto base.
		/// </summary>
		/// <param name="productoCotizable"></param>
		/// <returns>El producto base.</returns>
		static ProdutosBase GetProductoBase(ProductoCotizable productoCotizable)
		{
			// Checks run from the broadest tier down. Because the tier getters are cumulative,
			// checking a lower tier first would misclassify higher ones. Proyectos also maps to
			// Empresarial.
			if (productoCotizable.Empresarial) return ProdutosBase.Empresarial;
			if (productoCotizable.Proyectos) return ProdutosBase.Empresarial;
			if (productoCotizable.Industrias) return ProdutosBase.Industrias;
			if (productoCotizable.Comercios) return ProdutosBase.Comercios;

			// Reached only when no Comercios-level tier is set, and the Flex getters already
			// exclude each other.
			if (productoCotizable.Flex30Renov) return ProdutosBase.Flex30EmpresRenov;
			if (productoCotizable.Flex30) return ProdutosBase.Flex30;
			if (productoCotizable.Flex20) return ProdutosBase.Flex20;
			if (productoCotizable.Flex10) return ProdutosBase.Flex10;

			// Both branches require no Flex and no vertical package. A directly set Framework
			// gives Framework. Only _frameworkSinMda set leaves Framework false and gives
			// FrameworkSinMesaDeAyuda.
			if (productoCotizable.EsSoloFramework && productoCotizable.Framework) return ProdutosBase.Framework;
			if (productoCotizable.EsSoloFramework && productoCotizable.FrameworkSinMda) return ProdutosBase.FrameworkSinMesaDeAyuda;

			// For example, only vertical packages or only Alarmas set gives Ninguno.
			return ProdutosBase.Ninguno;
		}

		/// <summary>
		/// Método que mapea los productos combinables entre tipos de valor.
		/// </summary>
		/// <param name="productoCotizable"></param>
		/// <param name="produtoBase"></param>
		/// <returns>Los productos combinables.</returns>
		static ProdutosCombinables GetProductosCombinables(ProductoCotizable productoCotizable, ProdutosBase produtoBase)
		{
			// Flags are OR'd, so the order of the checks does not affect the result.
			var productoCombinable = ProdutosCombinables.Ninguno;
			if (produtoBase != ProdutosBase.Ninguno)
			{
				// Any base adds this bit, so a base plus one package already counts as a
				// combination in Producto.EsCombinacion.
				productoCombinable = productoCombinable | ProdutosCombinables.ProductoBase;
			}

			if (productoCotizable.Mantenimiento)
			{
				productoCombinable = productoCombinable | ProdutosCombinables.Mantenimiento;
			}

			if (productoCotizable.Calidad)
			{
				productoCombinable = productoCombinable | ProdutosCombinables.Calidad;
			}

			if (productoCotizable.Ubicaciones)
			{
				productoCombinable = productoCombinable | ProdutosCombinables.Ubicaciones;
			}

			if (productoCotizable.Servicio)
			{
				productoCombinable = productoCombinable | ProdutosCombinables.Servicios;
			}

			if (productoCotizable.Bpm)
			{
				productoCombinable = productoCombinable | ProdutosCombinables.BPM;
			}

			return productoCombinable;
		}

		/// <summary>
		/// Crear una copia de este producto.
		/// </summary>
		/// <returns>Devuelve una copia de este producto.</returns>
		public object Clone() => MemberwiseClone();

	}
}
