namespace ZalteRex.Torbevan.Modelo.ListaDePrecios
{
	using System;

	using Bases;

	/// <summary>
	/// Clase que agrupa los datos de los precios de los accesorios que pertenecen a una lista de precios.
	/// </summary>
	public class RenglonAccesorioListaDePrecios : BaseKeyFecha
	{
		/// <summary>
		/// Constructor para crear una instancia de un renglón con los datos de un accesorio que pertenece a una lista de precios.
		/// </summary>
		/// <param name="fecha"></param>
		/// <param name="accesorio"></param>
		/// <param name="porcentaje"></param>
		/// <param name="porceBaseAnual"></param>
		public RenglonAccesorioListaDePrecios(DateTime fecha, Accesorio accesorio, decimal porcentaje, decimal porceBaseAnual) : base(fecha)
		{
			// PorcentajeAhorro is computed from CostoContratacionAñoAño, so that property must be
			// set before the last line runs.
			Accesorio = accesorio;
			Porcentaje = porcentaje;
			CostoAnual = CalcPorcentajeCostoAnual(accesorio, porcentaje);
			CostoContratacionAñoAño = GetCostoContratacionPorAño(accesorio, porceBaseAnual);
			PorcentajeAhorro = CalcPorcentajeDeAhorro(porcentaje, CostoContratacionAñoAño);
		}

		/// <summary>
		/// El accesorio.
		/// </summary>
		public Accesorio Accesorio { get; }

		/// <summary>
		/// El porcentaje.
		/// </summary>
		public decimal Porcentaje { get; }

		/// <summary>
		/// El cons anual.
		/// </summary>
		public decimal CostoAnual { get; }

		/// <summary>
		/// El cons contratacion año año.
		/// </summary>
		public decimal CostoContratacionAñoAño { get; }

		/// <summary>
		/// El porcentaje ahorro.
		/// </summary>
		public decimal PorcentajeAhorro { get; }


		/// <summary>
		/// Calcula el porcentaje de cada pago anual.
		/// </summary>
		/// <param name="accesorio"></param>
		/// <param name="porcentaje"></param>
		/// <returns></returns>
		static decimal CalcPorcentajeCostoAnual(Accesorio accesorio, decimal porcentaje)
		{
			// Zero years gives zero instead of dividing by zero.
			if (accesorio.Años == 0) return decimal.Zero;
			if (accesorio.Tipo == Enums.TiposDeAccesorios.VencimientoInicial)
			{
				// With one year the divisor below would be zero.
				if (accesorio.Años == 1) return decimal.Zero;
				// Initial-expiry accessories spread the percentage over one year fewer. For
				// example, 60 over 3 years gives 30 per year, while other types give 20.
				return porcentaje / (accesorio.Años - 1);
			}
			else
			{
				return porcentaje / accesorio.Años;
			}
		}

		/// <summary>
		/// Devuelve el precio del accesorio si se contratara año por año.
		/// </summary>
		/// <param name="accesorio"></param>
		/// <param name="porceBaseAnual"></param>
		/// <returns></returns>
		static decimal GetCostoContratacionPorAño(Accesorio accesorio, decimal porceBaseAnual)
		{
			if (accesorio.Tipo == Enums.TiposDeAccesorios.VencimientoInicial)
			{
				// One year fewer is billed here too. For example, a yearly base of 25 over 3 years
				// gives 50.
				return porceBaseAnual * (accesorio.Años - 1);
			}
			else
			{
				return porceBaseAnual * accesorio.Años;
			}
		}

		/// <summary>
		/// Calcula el porcentaje de ahorro de costo que se obtiene de contratar todos los años juntos, respecto de contratar uno por uno.
		/// </summary>
		/// <param name="porcentaje"></param>
		/// <param name="costoAñoAño"></param>
		/// <returns></returns>
		static decimal CalcPorcentajeDeAhorro(decimal porcentaje, decimal costoAñoAño)
		{
			// With no year-by-year cost there is nothing to compare against, so the saving is
			// zero.
			if (costoAñoAño == decimal.Zero) return decimal.Zero;
			// For example, a cost of 75 and a percentage of 60 give (75 - 60) / 75 * 100 = 20. The
			// result is negative when the percentage exceeds the cost.
			return ((costoAñoAño - porcentaje) / costoAñoAño) * 100;
		}
	}
}
