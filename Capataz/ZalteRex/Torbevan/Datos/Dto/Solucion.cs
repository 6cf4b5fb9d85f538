/*
 * Holds one CSV row of product flags as bytes and converts it to a ProductoCotizable, mapping each
 * byte to a boolean.
 */
using ZalteRex.Torbevan.Modelo;

namespace ZalteRex.Torbevan.Datos.Dto
{
	internal class Solucion
	{
		public int Orden { get; set; }
		public string Codigo { get; set; }
		public byte Gold { get; set; }
		public byte Empresarial { get; set; }
		public byte Industrial { get; set; }
		public byte Comercial { get; set; }
		public TipoDeFramework TipoDeFramework { get; set; }

		public byte Mantenimiento { get; set; }
		public byte Calidad { get; set; }
		public byte Ubicaciones { get; set; }
		public byte Servicio { get; set; }
		public byte Bpm { get; set; }
		public byte Flex { get; set; }
		public byte Renovable { get; set; }
		public string Descripcion { get; set; }

		/// <summary>
		/// Gold, Empresarial, Industrial and Comercial count only when exactly 1, and the other
		/// feature bytes count when above 0. Flex 30 sets Flex30, 20 or 15 set Flex20, 10 or 7 set
		/// Flex10, and any other value sets none of them. Flex07 and Flex15 are always false.
		/// </summary>
		public static explicit operator ProductoCotizable(Solucion solucion)
		{
			return new ProductoCotizable(solucion.Codigo)
			{
				Gold = solucion.Gold == 1,
				Empresarial = solucion.Empresarial == 1,
				Industrias = solucion.Industrial == 1,
				Comercios = solucion.Comercial == 1,
				Framework = solucion.TipoDeFramework == TipoDeFramework.ConMesaDeAyuda,
				FrameworkSinMda = solucion.TipoDeFramework == TipoDeFramework.SinMesaDeAyuda,
				Flex30Renov = solucion.Renovable > 0,
				Flex30 = solucion.Flex == 30,
				Flex20 = solucion.Flex == 20 || solucion.Flex == 15,
				Flex10 = solucion.Flex == 10 || solucion.Flex == 7,
				Flex07 = false,
				Flex15 = false,
				Mantenimiento = solucion.Mantenimiento > 0,
				Calidad = solucion.Calidad > 0,
				Ubicaciones = solucion.Ubicaciones > 0,
				Servicio = solucion.Servicio > 0,
				Bpm = solucion.Bpm > 0
			};
		}
	}

	/// <summary>
	/// Values 0, 1 and 2 come from the CSV byte cast. Any other byte casts without error and leaves
	/// both framework flags false.
	/// </summary>
	internal enum TipoDeFramework
	{
		Ninguno,
		SinMesaDeAyuda,
		ConMesaDeAyuda
	}
}
