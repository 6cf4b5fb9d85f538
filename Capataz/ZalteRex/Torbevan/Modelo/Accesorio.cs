namespace ZalteRex.Torbevan.Modelo
{
	using System;


	using Enums;
	using Bases;

	/// <summary>
	/// Clase que agrupa los datos de un accesorio, ya sea, garantia extendida u otros servicios adicionales de mantenimiento.
	/// </summary>
	public class Accesorio : BaseKeyCodigo
	{
		/// <summary>
		/// Constructor para crear una instancia de un accesorio.
		/// </summary>
		/// <param name="codigo"></param>
		/// <param name="tipo"></param>
		/// <param name="plazo"></param>
		public Accesorio(string codigo,TiposDeAccesorios tipo,Plazos plazo) : base(codigo)
		{
			// Descripcion removes the spaced text of Plazos.Ninguno in any of three positions, so
			// an accessory without a term shows only its type. Años returns the numeric value of
			// Plazo.
			Tipo = tipo;
			Plazo = plazo;
		}

		/// <summary>
		/// La descripcion.
		/// </summary>
		public override string Descripcion => (Tipo.ToString().CamelToSpaces() + " " + Plazo.ToString().CamelToSpaces()).Replace(Plazos.Ninguno.ToString().CamelToSpaces() + " ", "").Replace(Plazos.Ninguno.ToString().CamelToSpaces() + ", ", "").Replace(" " + Plazos.Ninguno.ToString().CamelToSpaces(), "");

		/// <summary>
		/// El tipo.
		/// </summary>
		public TiposDeAccesorios Tipo { get; set; }

		/// <summary>
		/// El plazo.
		/// </summary>
		public Plazos Plazo { get; set; }

		/// <summary>
		/// Años.
		/// </summary>
		public byte Años => (byte)Plazo;
	}
}
