/*
 * Describes a sales talonario as a TalonarioMovTg whose Codigo is overridden to carry key
 * attributes and whose Modulo is fixed to Ventas.
 */
using CAPATAZ.Modelo.Base;
using CAPATAZ.Attributes;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.VYC
{
	[ClassInterface(ClassInterfaceType.None)]
	public class TalonarioDeVenta : TalonarioMovTg
	{
		#region Propiedades
		[Key][ColumnaDb("talonario")][Identificador(0)][RotuloId(1)]
		public override int    Codigo { get; set; }
		/// <summary>
		/// Returns ModulosTg.Ventas on every read, and no setter is overridden.
		/// </summary>
		public override ModulosTg Modulo { get { return ModulosTg.Ventas; } }
		/// <summary>
		/// Column names don't follow property names here: Tipo reads "comprob" while Letra reads
		/// "tipo".
		/// </summary>
		[ColumnaDb("comprob")]
		public TiposDeTalonariosDeVenta Tipo { get; set; }
		[ColumnaDb("tipo")]
		public char Letra { get; set; }
		[ColumnaDb("sucursal")]
		public int NroPuntoDeVenta { get; set; }
		#endregion

	}
}
