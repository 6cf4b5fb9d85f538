/*
 * Supplies base prices by date: a fixed chain of dated prices, each made from the one before by a
 * percentage increase, and a separate small table of key prices chosen by the Fecha held in the
 * base class. The chain is built on the first read of List, and each step compounds on the rounded
 * result of the step before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalteRex.Torbevan.Modelo;

namespace ZalteRex.Torbevan.Datos
{
	public class CrudPreciosBase : CrudBaseKeyFecha<PrecioBase>
	{
		public CrudPreciosBase(DateTime fecha) : base(fecha)
		{
		}

		/// <summary>
		/// Each instance has its own Lazy, so GenPrecios runs once per instance, on the first read
		/// of List. The default Lazy mode also runs that first build only once across threads.
		/// </summary>
		private readonly Lazy<IReadOnlyCollection<PrecioBase>> list = new Lazy<IReadOnlyCollection<PrecioBase>>(GenPrecios);

		/// <summary>
		/// Entries are added in ascending date order, and each one feeds the next call, so changing
		/// one percentage shifts every later price.
		/// </summary>
		private static IReadOnlyCollection<PrecioBase> GenPrecios()
		{
			List<PrecioBase> precios = new List<PrecioBase>();

			PrecioBase precioBase = new PrecioBase(new DateTime(2016, 12, 1), precioPlusMono01Dic2016);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2017, 4, 1), 12);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2017, 12, 1), 10);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2018, 6, 1), 12);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2018, 9, 1), 15);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2018, 12, 1), 8);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2019, 1, 1), 15);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2019, 4, 1), 15);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2019, 9, 1), 30);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2020, 4, 1), 30);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2020, 11, 1), 15);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2021, 3, 1), 30);
			precios.Add(precioBase);
			precioBase = GetPrecioBaseAumentado(precioBase, new DateTime(2021, 7, 1), 15);
			precios.Add(precioBase);
			return precios.AsReadOnly();
		}

		public static PrecioBase GetPrecioBaseAumentado(PrecioBase precioBaseViejo, DateTime desdeFecha, decimal porcentajeAumento)
		{
			// For 12 the factor is 12/100 + 1 = 1.12. Then 51759 × 1.12 = 57970.08, which rounds
			// to 57970 with no decimals; Math.Round sends midpoints to the even number by default.
			decimal porcentaje = porcentajeAumento / 100 + 1;
			decimal aumentado = Math.Round(precioBaseViejo.Precio * porcentaje, 0);
			return new PrecioBase(desdeFecha, aumentado);
		}

		public override IReadOnlyCollection<PrecioBase> List => list.Value;

		/// <summary>
		/// A new dictionary is built on every read.
		/// </summary>
		public Dictionary<DateTime, decimal> PreciosLlaves => new Dictionary<DateTime, decimal>
		{
			{new DateTime(2020, 4, 1), 3250},
			{new DateTime(2021, 3, 1), 3850}
		};

		public PrecioBase GetPrecioBaseLlave()
		{
			// Takes the last entry, in enumeration order, whose date is not after Fecha. If Fecha
			// is earlier than every key, Last throws InvalidOperationException.
			KeyValuePair<DateTime, decimal> precioBase = PreciosLlaves.Last(x => x.Key <= Fecha);
			return new PrecioBase(precioBase.Key, precioBase.Value);
		}

		public const decimal precioPlusMono01Dic2016 = 51759;
		public const decimal precioUniStock01dic2016 = 375;
	}
}
