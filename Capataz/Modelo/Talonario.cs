/*
 * Abstract base for a receipt book row: identifiers, description, type, letter, branch, and the
 * enabled number range with the next number to use. Subclasses must supply equality. Letra is the
 * only property here without a ColumnaDb attribute.
 */
using System;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo
{
    public abstract class Talonario : EntidadPOCO, IEquatable<Talonario>
    {
        public abstract bool Equals(Talonario other);

        [ColumnaDb("id_tal")]
        public int Id { get; set; }

        [ColumnaDb("nro_tal")]
        public int Numero { get; set; }

        [ColumnaDb("desc_tal")]
        public string Descripcion { get; set; }

        [ColumnaDb("tipo")]
        public string Tipo { get; set; }

        [ColumnaDb("t_comp")]
        public string TipoComp { get; set; }

        public string Letra { get; set; }

        [ColumnaDb("nro_sucu")]
        public short Sucursal { get; set; }

        [ColumnaDb("pr_nro_hab")]
        public int PrimerNumero { get; set; }

        [ColumnaDb("ul_nro_hab")]
        public int UltimoNumero { get; set; }

        [ColumnaDb("pr_nro_ut")]
        public int ProximoNumero { get; set; }

    }
}
