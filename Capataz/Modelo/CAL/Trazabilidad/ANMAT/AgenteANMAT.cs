/*
 * Maps an ANMAT traceability agent to table CZANMAT_AGENTES through Entity Framework annotations,
 * keyed by GLN, with CUIT, local customer and supplier codes, address ids and a required link to
 * the regulated product category. A separate property-to-column dictionary serves the import path
 * of EntidadImportable.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    [Table("dbo.CZANMAT_AGENTES")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AgenteANMAT : EntidadImportable<AgenteANMAT>, IEquatable<AgenteANMAT>
    {
        /// <summary>
        /// Id is filled by the database identity, yet the EF key is GLN, so movement records
        /// reference agents by the GLN string.
        /// </summary>
        [Column("id_agente")]
        [Required] [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Column("gln")]
        [Key]
        [Required]
        [MaxLength(20)]
        public string GLN { get; set; }

        [Column("cuit")]
        [Required]
        [MaxLength(20)]
        public string Cuit { get; set; }

        [Column("cod_client")]
        public string CodigoCliente { get; set; }

        [Column("cod_provee")]
        public string CodigoProveedor { get; set; }

        [Column("observacio")]
        public string Observacion { get; set; }

        [Column("nom_fant")]
        public string NombreFantasiaComercial { get; set; }

        /// <summary>
        /// Entity Framework ignores this property, but GetDicMapper lists it under tipo_agent, so
        /// imports can fill it while EF neither reads nor writes it.
        /// </summary>
        [NotMapped] public string TipoAgente { get; set; }

        [Column("id_dir_ent")] public int IdDireccionDeEntrega { get; set; }
        [Column("id_dir_ori")] public int IdDireccionDeOrigen { get; set; }

        #region FOR EF

        [Column("id_prodreg")]
        [ForeignKey(nameof(ProductoRegulado))]
        [Browsable(false)]
        public int IdProductoRegulado { get; set; }

        [Required]
        public virtual ProductoReguladoANMAT ProductoRegulado { get; set; }

        #endregion

        /// <summary>
        /// Builds a new property-to-column map on each call; the new modifier hides the base member
        /// of the same name. Id, the two address ids and IdProductoRegulado are not in the map, and
        /// the seven keys are distinct nameof values, so Add cannot throw on duplicates.
        /// </summary>
        internal protected static new Dictionary<string,string> GetDicMapper()
        {
            var res = new Dictionary<string,string>();
            res.Add(nameof(GLN),"gln");
            res.Add(nameof(Cuit),"cuit");
            res.Add(nameof(CodigoCliente),"cod_client");
            res.Add(nameof(CodigoProveedor),"cod_provee");
            res.Add(nameof(Observacion),"observacio");
            res.Add(nameof(NombreFantasiaComercial),"nom_fant");
            res.Add(nameof(TipoAgente),"tipo_agent");
            return res;
        }

        /// <summary>
        /// Two agents are the same when their GLN matches, the same field EF uses as the key.
        /// </summary>
        public bool Equals(AgenteANMAT other) => CompararCon(other, o => this.GLN == o.GLN);
    }
}
