namespace CAPATAZ.Infraestructura
{
	/// <summary>
	/// Interface para Implementar Datos Específicos sin crear clases derivadas. En el caso que un tipo (entidad i.e.)
	/// deba soportar datos específicos su clase debe implementar esta interfaz.
	/// </summary>
	public interface IHasData
	{
		/// <summary>
		/// Typed as object, so consumers must cast to the type they expect.
		/// </summary>
		object Data { get; set; }
	}
}
