/*
 * Abstract base for dated operations; Licencia sorts its operation histories by Fecha to find the
 * newest one.
 */
using Margarita.Modelo.Base;
using System;

namespace Margarita.Modelo.Base
{
	public abstract class OperacionBase : BaseEF
	{
		public DateTime Fecha { get; set; } 
	}
}
