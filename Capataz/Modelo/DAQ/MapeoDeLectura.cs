/*
 * Entity that binds a field code within one LecturaDeTStk read to a target class and property,
 * with an optional fixed ValorVirtual. IdLectura is the foreign key behind Lectura. Equality uses
 * IdLectura plus CodigoDeCampo only, so two mappings of the same field code in the same read are
 * equal whatever their targets.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK.Transaccion;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace CAPATAZ.Modelo.DAQ
{
    /// <summary>
    /// Mapeo a una propiedad supernumeraria en el maestro,
    /// a una propiedad en una entidad vinculada, o a un
    /// delegado.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class MapeoDeLectura : BaseEntityCz, IEquatable<MapeoDeLectura>
    {
        [Required]
        [Browsable(false)]
        [ForeignKey(nameof(Lectura))]
        public int IdLectura { get; set; }

        [Required]
        [RotuloId(1)]
        public virtual LecturaDeTStk Lectura { get; set; }

        [Required]
        [MaxLength(6)]
        [RotuloId(2)]
        public string CodigoDeCampo { get; set; }

        /// <summary>
        /// NombreClase is optional, while NombrePropiedad is required.
        /// </summary>
        [MaxLength(40)]
        public string NombreClase { get; set; }

        [Required]
        [MaxLength(40)]
        [RotuloId(3)]
        public string NombrePropiedad { get; set; }

        [MaxLength(60)]
        public string ValorVirtual { get; set; }

        public bool Equals(MapeoDeLectura other) =>
            CompararCon(other, o => IdLectura == o.IdLectura && CodigoDeCampo == o.CodigoDeCampo);
    }
}
