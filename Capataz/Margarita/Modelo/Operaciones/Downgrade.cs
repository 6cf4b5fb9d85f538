/*
 * Product change that records, as a byte, how many seats were removed.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;
using ZalteRex.Torbevan.Modelo;

namespace Margarita.Modelo.Operaciones
{
    public class Downgrade : CambioDeProductoBase
	{
		public byte PuestosDisminuidos { get; set; }
    }
}
