using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Infraestructura.Modelo
{
	/// <summary>
	/// Un renglón de la matriz de procesos por producto: el proceso y las ediciones que lo incluyen.
	/// </summary>
	public class ProcesoPorProducto
	{
		/// <summary>
		/// Orden comes from column 0 of the resource line. Each edition flag is true only when its
		/// column holds "T".
		/// </summary>
		public int Orden { get; set; }
		public bool Empresarial { get; set; }
		public bool Industrial { get; set; }
		public bool Comercial { get; set; }
		public bool Mantenimiento { get; set; }
		public bool Calidad { get; set; }
		public bool Ubicaciones { get; set; }
		public bool Servicio { get; set; }
		public bool Bpm { get; set; }
		public bool Framework { get; set; }
		public ProcesoCz Proceso { get; set; }
	}
}
