/*
 * Abstract base for entities whose primary key is a date, set once through the constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalteRex.Torbevan.Modelo.Bases
{
	public abstract class BaseKeyFecha
	{
		protected BaseKeyFecha(DateTime fecha) { Fecha = fecha; }
		[Key, Column(Order = 0)]
		public DateTime Fecha { get; }
	}
}
