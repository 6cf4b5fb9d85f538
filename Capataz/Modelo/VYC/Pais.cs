/*
 * Maps a country row to the cz.Paises table for Entity Framework, holding a code, name, two
 * tax-identifier strings, an optional short numeric code and free-text notes. Equals passes the
 * inherited CompararCon helper a predicate that compares only Codigo, so Id and the other fields
 * play no part in that predicate.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.VYC
{
    [Table("cz.Paises"),
     ClassInterface(ClassInterfaceType.None)]
    public class Pais : BaseEntityTg, IEquatable<Pais>
    {
        public override int Id { get; set; }

        [MaxLength(4), Identificador(0), RotuloId(1)]
        public string Codigo { get; set; }

        [MaxLength(20), RotuloId(2)]
        public string Nombre { get; set; }

        [MaxLength(20)]
        public string CuitPersFisica { get; set; }

        [MaxLength(20)]
        public string CuitPersJuridica { get; set; }

        public short? CodigoAfip { get; set; }

        [Column(TypeName = "VARCHAR(MAX)")]
        public string Observaciones { get; set; }

        public bool Equals(Pais other)
        {
            // Codigo is compared with string ==, which is ordinal and case-sensitive, and two null
            // codes satisfy the predicate.
            return base.CompararCon(other,
                c => Codigo == c.Codigo);
        }


    }
}
