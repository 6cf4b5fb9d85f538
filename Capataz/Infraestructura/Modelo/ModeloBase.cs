using System;

namespace CAPATAZ.Infraestructura.Modelo
{
	/// <summary>
	/// Clase base de las entidades del modelo de infraestructura.
	/// </summary>
	public abstract class ModeloBase
	{
		/// <summary>
		/// Returns false for a null otro without calling funcion.
		/// </summary>
		protected bool CompararCon<T>(T otro, Func<T, bool> funcion) where T : class => otro != null && funcion(otro);
	}
}
