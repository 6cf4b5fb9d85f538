/*
 * Describes a numbered form series built on a Tg base entity. It holds a description, the lines
 * per form, the DesdeNumero to HastaNumero range, the next number and the owning module. Codigo is
 * the EF key and the only value Equals compares, while Id is a separate database-generated
 * identity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TalonarioMovTg : BaseEntityTg, IEquatable<TalonarioMovTg>
    {
        [RotuloId(0)]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public override int Id { get; set; }

        [Key]
        [ColumnaDbAttribute("talonario")]
        [Identificador(0)]
        [RotuloId(1)]
        public virtual int Codigo { get; set; }

        [ColumnaDbAttribute("descrip")]
        [MaxLength(30)]
        public string Descripcion { get; set; }

        [ColumnaDbAttribute("renglones")]
        public int CantidadRenglones { get; set; }

        [ColumnaDbAttribute("nro_desde")]
        public int DesdeNumero { get; set; }

        [ColumnaDbAttribute("nro_hasta")]
        public int HastaNumero { get; set; }

        [ColumnaDbAttribute("proximo")]
        public int ProximoNumero { get; set; }

        public string ProxNumeroString
        {
            // Zero-pads to eight characters, so 125 becomes "00000125"; a number that already has
            // eight or more digits comes back unchanged, never truncated.
            get { return ProximoNumero.ToString().PadLeft(8, '0'); }
        }

        [ColumnaDbAttribute("_#_@_NoMapeableEnDB_@_#_")]
        public virtual ModulosTg Modulo { get; set; }

        public bool Equals(TalonarioMovTg other)
            => EntidadPOCO.CompararCon(other, o => Codigo == o.Codigo);
    }
}
