/*
 * Role with an id, a name and a set of processes; the raw FullAccess flag can be written but is
 * read only through AccesoTotal.
 */
using System;
using System.Collections.Generic;
using CAPATAZ.Attributes;
using CAPATAZ.Infraestructura;
using CAPATAZ.Infraestructura.Modelo;

namespace CAPATAZ.Modelo.Infraestructura
{
    public class Rol : ModeloBase, IEquatable<Rol>
    {
        [RotuloId] public int Id { get; set; }
        [RotuloId(1)] public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string FullAccess { private get; set; }
        /// <summary>
        /// True for "S" or "s"; null or any other text means no full access.
        /// </summary>
        public bool AccesoTotal => (FullAccess?.ToUpper() ?? "") == "S";
        public bool Equals(Rol other) => Id == other?.Id;
        public ICollection<ProcesoCz> Procesos { get; set; } = new HashSet<ProcesoCz>();

    }
}
