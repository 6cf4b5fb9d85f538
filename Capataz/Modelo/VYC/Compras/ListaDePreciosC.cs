/*
 * Maps a purchase price list to the cz.ListasDePreciosDeCompras table through data-annotation
 * attributes, with equality decided by Codigo rather than by the auto-numbered Id.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CAPATAZ.Modelo.VYC.Compras
{
    [Table("cz.ListasDePreciosDeCompras")]
    public class ListaDePreciosC : EntidadPOCO, System.IEquatable<ListaDePreciosC>
    {
        #region Propiedades
        [AutoNumérico]
        [Identificador]
        public int      Id                  { get; set; }
        [RotuloId(0)]
        public short    Codigo              { get; set; }
        [MaxLength(20)]
        public string   Descripcion         { get; set; }
        public bool     MonedaCorriente     { get; set; }
        /// <summary>
        /// VARCHAR(MAX) makes this column non-Unicode and unbounded, unlike the 20-character
        /// Descripcion.
        /// </summary>
        [Column(TypeName = @"VARCHAR(MAX)")]
        public string Observaciones         { get; set; }
        #endregion


        #region IEquatable
        /// <summary>
        /// Two lists with different Id values but the same Codigo, say 4, count as equal.
        /// </summary>
        public bool Equals(ListaDePreciosC other) => CompararCon(other, o => Codigo == o.Codigo);
        #endregion
    }
}
