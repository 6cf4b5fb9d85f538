/*
 * Bit flags in a byte, so several products can be combined with bitwise OR.
 */
using System;

namespace ZalteRex.Torbevan.Modelo.Enums
{
	[Flags]
	public enum ProdutosCombinables : byte
	{
		Ninguno = 0, Mantenimiento = 2, ProductoBase = 1, Calidad = 4, Ubicaciones = 8, Servicios = 16, BPM = 32
	}
}
