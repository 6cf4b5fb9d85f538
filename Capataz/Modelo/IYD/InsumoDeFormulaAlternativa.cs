/*
 * Holds one input line of an alternative formula: it links the formula to an article and records
 * unit consumption, scrap settings and a fixed consumption. ConsumoUnitarioTotal passes the unit
 * consumption, scrap type and scrap value to Formula.GenConsumoUnitarioTotal. GetConsumoTotal
 * builds on that result for a given product quantity. Two lines are equal when they share the
 * formula id and the input code.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.IYD
{
    [ClassInterface( ClassInterfaceType.None )]
    public class InsumoDeFormulaAlternativa : BaseEntityCz, IEquatable<InsumoDeFormulaAlternativa>
    {
        [Required]
        public virtual FormulaAlternativa FormulaAlternativa { get; set; }

        [Browsable(false)]
        [ForeignKey ( "FormulaAlternativa" )]
        public int IdFormulaAlternativa { get; set; }

        [Range ( 0, int.MaxValue )]
        public int Orden { get; set; }

        [Required]
        [RotuloId(1)]
        public virtual ArticuloEx Insumo { get; set; }

        [Browsable(false)]
        [ForeignKey ( "Insumo" )]
        public string CodigoInsumo { get; set; }

        [Range ( 0.000001, 9999999999.999999 )]
        public decimal ConsumoUnitario { get; set; }

        public TipoDeScrap TipoDeScrap { get; set; }

        [Range ( 0d, 9999999999.999999 )]
        public decimal ValorScrap { get; set; }

        public decimal ConsumoUnitarioTotal =>
            Formula.GenConsumoUnitarioTotal ( ConsumoUnitario, TipoDeScrap, ValorScrap );

        [Range ( 0d, 9999999999.999999 )]
        public decimal ConsumoFijo { get; set; }

        /// <summary>
        /// The unit total scales with the quantity, and the fixed consumption is added once. For
        /// example, a unit total of 2.5, a quantity of 4 and a fixed amount of 1 give 2.5 * 4 + 1 =
        /// 11. The default quantity is 1.
        /// </summary>
        public decimal GetConsumoTotal( decimal cantidadProducto = 1m )
            => ConsumoUnitarioTotal * cantidadProducto + ConsumoFijo;

        /// <summary>
        /// Identity is the pair of foreign keys, not the inherited Id, so two unsaved instances for
        /// the same formula and article compare equal.
        /// </summary>
        public bool Equals(InsumoDeFormulaAlternativa other)
            => EntidadPOCO.CompararCon(other, o => IdFormulaAlternativa == o.IdFormulaAlternativa && CodigoInsumo == o.CodigoInsumo);
    }
}
