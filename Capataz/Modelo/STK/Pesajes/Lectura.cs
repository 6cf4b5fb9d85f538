using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.ComponentModel.DataAnnotations;

namespace CAPATAZ.Modelo.STK.Pesajes
{
    /// <summary>
    /// Equality and ordering use different fields. Equals matches on Id, while CompareTo orders by
    /// Peso. Two different readings with the same weight therefore compare as 0 even though they
    /// are not equal.
    /// </summary>
    public class Lectura : EntidadPOCO, IEquatable<Lectura>, IComparable<Lectura>
    {
        #region Constructores
        public Lectura()
        {
            // Names the table or view this entity is mapped to.
            NomTablaVista = "CZPESAJES_LECTURAS";
            // Peso is created here so that CompareTo, which calls Peso.CompareTo, does not hit
            // null on a new instance. Assigning null to Peso later would bring that case back.
            Peso = new Peso();
        } 
        #endregion Constructores

        /// <summary>
        /// Identificador de la Lectura
        /// </summary>
        [ColumnaDb("id_lectu"), AutoNumérico]
        [Identificador(0), RotuloId(0)]
        public int Id { get; set; }

        /// <summary>
        /// Referencia a la pesada.
        /// </summary>
        [ColumnaDb("id_pesada")]
        public Pesada Pesada { get; set; }

        /// <summary>
        /// Peso tomado de la balanza.
        /// </summary>
        [ColumnaDb("kgs")]
        [RotuloId(1)]
        public Peso Peso { get; set; }

        /// <summary>
        /// Indica si se ingresó manualmente el peso.
        /// </summary>
        [ColumnaDb("manual")]
        public bool Manual { get; set; }

        [ColumnaDb("leye_lectu")]
        public string Leyenda { get; set; }

        /// <summary>
        /// Mometo temporal cuando se efectuó la lectura del peso.
        /// </summary>
        [ColumnaDb("fyh_lectu")]
        [RotuloId(2)]
        public DateTime FyH { get; set; }

        /// <summary>
        /// Nombre del usuario que efectuó la lectura.
        /// </summary>
        [ColumnaDb("usu_lectu")]
        public string NombreUsuario { get; set; }

        /// <summary>
        /// Nombre o Código del Terminal donde se efectuó la lectura.
        /// </summary>
        [ColumnaDb("term_lectu")]
        public string NombreTerminal { get; set; }

        /// <summary>
        /// Nombre o código de la balanza donde se efectuó la lectura.
        /// </summary>
        [ColumnaDb("nom_device")]
        public string NombreBalanza { get; set; }

        /// <summary>
        /// Indica el momento temporal que se insertó el registro en la DB.
        /// </summary>
        [ColumnaDb("fyh_ins")]
        public DateTime FyHIns { get; set; }

        /// <summary>
        /// Nombre del usuario que insertó el registro en la DB.
        /// </summary>
        [ColumnaDb("usu_ins")]
        public string NombreUsuarioIns { get; set; }

        /// <summary>
        /// Compara una Lectura con otra y devuelve si son iguales.
        /// </summary>
        /// <param name="other">Lectura a comparar</param>
        /// <returns>Devuelve True o False si las Lecturas son iguales</returns>
        public bool Equals(Lectura other) { return CompararCon(other, o => Id == o.Id); }

        /// <summary>
        /// Compara una Lectura con otra y devuelve un Int que indica cual es mayor.
        /// </summary>
        /// <param name="other">Lectura a comparar</param>
        /// <returns>int con resultado de la comparación.</returns>
        public int CompareTo(Lectura other)
        {
            // The same instance always compares as 0. Any reading sorts after null.
            if (ReferenceEquals(this, other)) return 0;
            if (other == null) return 1;
            // Ordering depends on weight alone. FyH, Manual and the other fields play no part.
            return Peso.CompareTo(other.Peso);
        }
    }
}
