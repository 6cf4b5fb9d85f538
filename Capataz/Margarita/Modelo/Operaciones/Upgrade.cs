/*
 * Product change that records, as a byte, how many seats were added.
 */
using Margarita.Modelo.Base;
using System.ComponentModel.DataAnnotations;
using ZalteRex.Torbevan.Modelo;

namespace Margarita.Modelo.Operaciones
{
    public class Upgrade : CambioDeProductoBase
    {
		public byte PuestosAgregados { get; set; }
    }
}
