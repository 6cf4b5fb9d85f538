/*
 * Maps one article's price within a sales price list, linked to ListaDePrecios and Articulo
 * through explicitly named foreign-key columns.
 */
using System;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.Base.EntityFramework;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.VYC.Ventas
{
    [ClassInterface(ClassInterfaceType.None)]
	public class PrecioDeVenta : BaseEntityTg, System.IEquatable<PrecioDeVenta>
    {
        #region Propiedades
        /// <summary>
        /// Required key of the owning list; the Column attribute fixes its name instead of leaving
        /// it to convention.
        /// </summary>
        [Required]
        [Column(@"ListaDePreciosV_Id")]
        [ForeignKey(@"ListaDePrecios")]
        [Browsable(false)]
        public    int             ListaDePreciosId { get; set; }
        public virtual ListaDePrecios  ListaDePrecios   { get; set; }
        /// <summary>
        /// Same pattern for the article: the string code lives in "Articulo_Codigo" and backs the
        /// Articulo navigation property.
        /// </summary>
        [Required]
        [Column(@"Articulo_Codigo")]
        [ForeignKey(@"Articulo")]
        [Browsable(false)]
        public    string          CodigoArticulo   { get; set; }
        public virtual Articulo    Articulo         { get; set; }
        public    decimal         Precio           { get; set; }
        public    DateTime?       FechaModificacion { get; set; }
        public    bool?           EsBase           { get; set; }
        public    DateTime?       FechaPrecioDePedidos { get; set; }
        #endregion

        #region IEquatable
        /// <summary>
        /// A price is identified by list and article, so list 3 with article "A100" matches any
        /// other row for that pair regardless of Precio.
        /// </summary>
        public bool Equals(PrecioDeVenta other) => CompararCon(other,
           o => ListaDePreciosId == o.ListaDePreciosId && CodigoArticulo == o.CodigoArticulo);
        #endregion
    }
}
