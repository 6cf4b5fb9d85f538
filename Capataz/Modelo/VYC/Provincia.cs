/*
 * Maps a province for Entity Framework and for the ColumnaDb-based mapper, with a code, name, two
 * numeric-code columns and a link to its Pais. The Clientes and Transportes collections are the
 * inverse side of those entities' province links and are kept out of JSON output. Equals compares
 * only Codigo through CompararCon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Attributes;

namespace CAPATAZ.Modelo.VYC
{
    [ClassInterface(ClassInterfaceType.None)]
    public class Provincia : BaseEntityTg, IEquatable<Provincia>
    {
        #region Constructors

        #endregion Constructors

        #region Properties

        #region Others
        #endregion Others

        /// <summary>
        /// ColumnaDb gives the column name for the attribute-based mapper; Entity Framework sees
        /// only the overridden Id.
        /// </summary>
        [ColumnaDb("id_gva18")]
        public override int Id { get; set; }

        [ColumnaDb("cod_provin")]
        [Identificador(0), RotuloId(1), MaxLength(4)]
        public string Codigo { get; set; }

        [ColumnaDb("nombre_pro")]
        [RotuloId(2), MaxLength(20)]
        public string Nombre { get; set; }

        [ColumnaDb("cod_sicore"), MaxLength(2)]
        public string CodigoSicore { get; set; }

        [ColumnaDb("cod_sifere")]
        public int?  CodigoSifere { get; set; }

        /// <summary>
        /// No scalar foreign-key property is declared for Pais, so Entity Framework falls back on
        /// its conventions to pick the key column for this reference.
        /// </summary>
        [ColumnaDb("cod_pais")]
        public virtual Pais Pais { get; set; }

        [ColumnaDb("observaciones"),
         Column(TypeName = "VARCHAR(MAX)")]
        public string Observaciones { get; set; }

        /// <summary>
        /// Initialised to an empty HashSet so a new province never has a null collection.
        /// JsonIgnore matters because Transporte has a Provincia property: without it, serialising
        /// a province would walk back into the province through each transport.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<Cliente> Clientes { get; set; } = new HashSet<Cliente>();

        [JsonIgnore]
        public virtual ICollection<Transporte> Transportes { get; set; } = new HashSet<Transporte>();

        #endregion Properties

        #region IEquatable Members

        public bool Equals(Provincia other)
        {
            return base.CompararCon(other,
                c => Codigo == c.Codigo);
        }

        #endregion IEquatable Members
    }
}
