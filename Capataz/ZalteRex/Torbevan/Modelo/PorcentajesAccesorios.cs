namespace ZalteRex.Torbevan.Modelo
{
	using System;
	using System.Collections.Generic;

	using Bases;
	using Enums;

	/// <summary>
	/// Gonglomerado de datos de valores de los accesorios vigentes p/ un período dado.
	/// </summary>
	public class PorcentajesAccesorios : BaseKeyFecha
    {
		/// <summary>
		/// CLase que amacena los datos de los costos anuales de los accesorios en base a los plazos y los tipos de accesorios.
		/// </summary>
		/// <param name="fecha"></param>
		public PorcentajesAccesorios(DateTime fecha) : base(fecha)
		{
			// Starts empty, with one inner dictionary per accessory type keyed by plazo. Indexing
			// a type or plazo that was never added throws KeyNotFoundException.
			PorTipoPlazo = new Dictionary<TiposDeAccesorios, Dictionary<Plazos, decimal>>();
		}

		/// <summary>
		/// Diccionario que almacena los porcentajes para los accesorios según el plazo y tipo de accesorio.
		/// </summary>
		public Dictionary<TiposDeAccesorios, Dictionary<Plazos, decimal>> PorTipoPlazo { get; set; }
	}
}
