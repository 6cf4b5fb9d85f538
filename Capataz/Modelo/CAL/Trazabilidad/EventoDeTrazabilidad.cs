/*
 * Base entity for traceability events, holding configuration, note, insertion time and user, plus
 * two filler columns of decimal and string type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.CAL.Trazabilidad
{
    public class EventoDeTrazabilidad : EntidadPOCO
    {

        [Column("config")]
        [MaxLength(10)]
        public string Configuracion { get; set; }

        [Column("nota")]
        [MaxLength(4000)]
        public string Nota { get; set; }

        /// <summary>
        /// Computed tells Entity Framework the database fills fyh_ins, so the value set here is
        /// left out of inserts and read back afterwards.
        /// </summary>
        [Column("fyh_ins")]
        [Required]
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime Insertado { get; set; }

        [Column("usu_ins")]
        [Required]
        [MaxLength(40)]
        public string UsuarioInserto { get; set; }

        [Column("filler2")]  public decimal FillerDecimal { get; set; }
        [Column("filler1")]
        [MaxLength(20)]
        public string FillerString { get; set; }
    }
}
