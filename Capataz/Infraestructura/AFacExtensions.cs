using Autofac;
using Autofac.Core;
using System.Collections.Generic;
using System.Linq;

namespace CAPATAZ.Infraestructura
{
	/// <summary>
	/// Extiende IComponentContext para me pueda instanciar un servicio con parámetros diferentes a la configuración
	/// </summary>
	public static class AFacExtensions
	{
		/// <summary>
		/// Each argument is matched by its runtime type, with Castle proxies matched by their base
		/// type. A null argument throws when its type is read.
		/// </summary>
		public static TService ResolveWithParameters<TService>(this IComponentContext scope, params object[] parametros)
		{
			var parametrosList = new List<Parameter>();

			foreach (var param in parametros)
				parametrosList.Add(new TypedParameter(param.GetTypeSinDynamicProxy(), param));

			return scope.Resolve<TService>(parametrosList.ToArray());
		}
	}
}
