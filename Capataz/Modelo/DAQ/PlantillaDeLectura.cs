/*
 * Entity for a named read template holding its capture fields, whether capture is positional, a
 * start mark of up to 10 characters and a checksum length. Equality compares Nombre only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base.EntityFramework;
using System.ComponentModel.DataAnnotations;

namespace CAPATAZ.Modelo.DAQ
{
    /// <summary>
    /// Agrupa una colección de campos de captura y establece
    /// criterios posicionales de disparo de la operación.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PlantillaDeLectura : BaseEntityCz, IEquatable<PlantillaDeLectura>
    {
        [Required]
        [MaxLength(60)]
        [RotuloId(1)]
        public string Nombre { get; set; }

        /// <summary>
        /// Campos starts as an empty HashSet, so fields can be added before Entity Framework loads
        /// or replaces the collection.
        /// </summary>
        [Required]
        public virtual ICollection<CampoDePlantilla> Campos { get; set; }
            = new HashSet<CampoDePlantilla>();

        public bool Posicional { get; set; }

        [MaxLength(10)]
        public string MarcaInicio { get; set; }

        public int CheckSumLen { get; set; }

        public bool Equals(PlantillaDeLectura other) =>
            CompararCon(other, o => Nombre == o.Nombre);
    }
}
