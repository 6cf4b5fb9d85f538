/*
 * Links an article to one of its purchase units of measure, with a decimal Equivalencia and a
 * Habitual flag. CodigoArticulo and UnidadDeMedidaId are the foreign keys behind the two required
 * navigations.
 */
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class UnidadDeMedidaDeComprasDeArticulo: BaseEntityTg, IEquatable<UnidadDeMedidaDeComprasDeArticulo>
    {
        [Browsable(false)]
        [ForeignKey("Articulo")]
        public string CodigoArticulo { get; set; }     
        [Required]
        public virtual Articulo Articulo{ get; set; }          
        [Browsable(false)]
        [ForeignKey("UnidadDeMedida")]
        public int UnidadDeMedidaId { get; set; }      
        [Required]
        public virtual UnidadDeMedida UnidadDeMedida { get; set; }       
        public decimal Equivalencia { get; set; }      
        public bool Habitual { get; set; }
        
        /// <summary>
        /// Equality uses only the two foreign-key values, so Equivalencia and Habitual are ignored.
        /// Both keys must be filled in for two links to be told apart.
        /// </summary>
        public bool Equals(UnidadDeMedidaDeComprasDeArticulo other) => CompararCon(other, o => 
            CodigoArticulo == o.CodigoArticulo && UnidadDeMedidaId == o.UnidadDeMedidaId );
        
    }
}
