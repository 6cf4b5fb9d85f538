using Margarita.Modelo;

namespace CAPATAZ.Infraestructura.Modelo
{
	/// <summary>
	/// La llave de CAPATAZ de este equipo.
	/// </summary>
	public class LlaveCz : Llave
	{
		/// <summary>
		/// Sets Numero and Tipo, which LlaveCz inherits from Llave.
		/// </summary>
		public LlaveCz(string numero, TipoDeLlave tipo)
		{
			Numero = numero;
			Tipo = tipo;
		}
	}
}
