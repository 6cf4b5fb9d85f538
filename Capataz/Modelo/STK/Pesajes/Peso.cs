using System;

namespace CAPATAZ.Modelo.STK.Pesajes
{
    /// <summary>
    /// Un peso, en kilogramos.
    /// </summary>
    public class Peso : IComparable<Peso>
    {
        public decimal Kgs { get; set; }

        /// <summary>
        /// A null other sorts before any weight; otherwise weights compare by Kgs alone.
        /// </summary>
        public int CompareTo(Peso other) => other is null ? 1 : Kgs.CompareTo(other.Kgs);

        /// <summary>
        /// La unidad de masa de una sigla (MGR, GRS, KGS, QUI, TON).
        /// </summary>
        public static UnidadesDeMasa GetUnidadDeMasa(string sigla) => sigla.GetEnumValue<UnidadesDeMasa>();
    }
}
