/*
 * Defines a unit of measure with a code, description, symbol, decimal count, notes and type. It
 * holds the inverse collections of articles that use it as stock unit or sales unit, and of
 * purchase-unit links. The strings start empty and the collections start as empty HashSets, and
 * JsonIgnore keeps all three collections out of JSON serialisation.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class UnidadDeMedida : BaseEntityTg, IEquatable<UnidadDeMedida>
    {
        #region p r o p i e d a d e s

        /// <summary>
        /// Overrides the base Id to mark it as the EF key and map it to id_medida, at identifier
        /// position 0. Even so, equality depends on Codigo alone.
        /// </summary>
        [Key]
        [ColumnaDb("id_medida"), Identificador(posicionId: 0), RotuloId(posicion: 2)]
        public override int Id { get; set; }

        [Required, MaxLength(10)]
        [ColumnaDb("cod_medida"), RotuloId(posicion: 1)]
        public string Codigo { get; set; } = "";

        [MaxLength(40)]
        [ColumnaDb("desc_medida")]
        public string Descripcion { get; set; } = "";

        [MaxLength(3)]
        [ColumnaDb("sigla_medida"), RotuloId(posicion: 0)]
        public string Sigla { get; set; } = "";

        [ColumnaDb("cant_decimal_medida")]
        public int CantidadDecimales { get; set; }
        [MaxLength(1000)]
        [ColumnaDb("observaciones")]
        public string Observacion { get; set; } = "";
        [ColumnaDb("tipo_unidad")]
        public TiposDeUnidadDeMedida Tipo { get; set; }

        /// <summary>
        /// InverseProperty pairs this collection with Articulo.UnidadMedidaStock and the next one
        /// with UnidadMedidaVentas. This way EF keeps apart the two relationships between the same
        /// pair of types.
        /// </summary>
        [JsonIgnore]
        [InverseProperty("UnidadMedidaStock")]
        public virtual ICollection<Articulo> ArticulosUMedStock { get; set; } = new HashSet<Articulo>();
        [JsonIgnore]
        [InverseProperty("UnidadMedidaVentas")]
        public virtual ICollection<Articulo> ArticulosUMedVentas { get; set; } = new HashSet<Articulo>();
        [JsonIgnore]
        public virtual ICollection<UnidadDeMedidaDeComprasDeArticulo> UMedsComprasDeArticulo { get; set; } = new HashSet<UnidadDeMedidaDeComprasDeArticulo>();

        #endregion

        /// <summary>
        /// Two units with the same Codigo compare equal even when their Id differs.
        /// </summary>
        public bool Equals(UnidadDeMedida other) => CompararCon(other, o => Codigo == o.Codigo);
        
    }

}
