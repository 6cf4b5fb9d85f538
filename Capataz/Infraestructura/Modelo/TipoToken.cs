/*
 * Token kinds as bit flags, so Working | System gives 5.
 */
namespace CAPATAZ.Infraestructura.Modelo
{
	using System;

	[Flags]
	public enum TipoToken
	{
		None           = 0,
		Working        = 1,
		Administrative = 2,
		System         = 4,
	}
}
