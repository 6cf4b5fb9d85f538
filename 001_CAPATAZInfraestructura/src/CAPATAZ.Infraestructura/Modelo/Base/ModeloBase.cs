namespace CAPATAZ.Infraestructura.Modelo
{
	/// <summary>
	/// Clase base de las entidades del modelo de infraestructura.
	/// </summary>
	public abstract class ModeloBase
	{
	}
}
