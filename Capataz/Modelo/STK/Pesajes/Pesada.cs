using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.UBI;
using CAPATAZ.Modelo.VYC.Compras;
using CAPATAZ.Modelo.VYC.Ventas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CAPATAZ.Modelo.STK.Pesajes
{
    /// <summary>
    /// A weighing made of one or more readings. ModoDeLectura chooses which reading or aggregate
    /// counts as the weight.
    /// </summary>
    public class Pesada : EntidadPOCO, IEquatable<Pesada>
    {
        #region Constructores
        public Pesada()
        {
            NomTablaVista = "CZPESAJES_PESADAS";
            Lecturas = new HashSet<Lectura>();
        } 
        #endregion Constructores

        /// <summary>
        /// Identificador de la pesada
        /// </summary>
        [ColumnaDb("id_pesada"), AutoNumérico]
        [Identificador(0)]
        [RotuloId(0)]
        public int Id { get; set; }

        /// <summary>
        /// Origen del pesaje
        /// </summary>
        [ColumnaDb("id_pesaje")]
        public Pesaje Pesaje { get; set; }

        /// <summary>
        /// Enum que indica el tipo de pesada.
        /// </summary>
        [ColumnaDb("tipo_pesad")]
        [RotuloId(1)]
        public TiposDePesada Tipo { get; set; }

        [ColumnaDb("modo_lectu")]
        public ModosDeLectura ModoDeLectura { get; set; }

        /// <summary>
        /// Peso and Manual each recompute the resulting reading on every access.
        /// </summary>
        [RotuloId(2)]
        public Peso Peso => GetLecturaResultante(ModoDeLectura).Peso;

        public bool Manual => GetLecturaResultante(ModoDeLectura).Manual;

        /// <summary>
        /// Lista de todas las lecturas realizadas en esta pesada.
        /// </summary>
        public ICollection<Lectura> Lecturas { get; set; }

        /// <summary>
        /// Indica el momento temporal que se Insertó el registro en la DB.
        /// </summary>
        [ColumnaDb("fyh_ins")]
        public DateTime FyHIns { get; set; }

        /// <summary>
        /// Nombre del usuario que Insertó el registro en la DB.
        /// </summary>
        [ColumnaDb("usu_ins")]
        public string NombreUsuarioIns { get; set; }

        /// <summary>
        /// Compara una Pesada con otra y devuelve si son iguales.
        /// </summary>
        /// <param name="other">Pesada a comparar</param>
        /// <returns>Devuelve True o False si son iguales</returns>
        public bool Equals(Pesada other) { return CompararCon(other, o => Id == o.Id); }

        /// <summary>
        /// Obtiene la Lectura resultante que se tendrá en cuenta al momento de tomar el peso.
        /// </summary>
        /// <param name="modoDeLectura">Enum con el modo de lectura.</param>
        /// <returns>Lectura</returns>
        private Lectura GetLecturaResultante(ModosDeLectura modoDeLectura)
        {
            // With no readings, a default reading is returned instead of failing.
            var result = new Lectura();
            if (Lecturas == null || !Lecturas.Any()) return result;
            switch (modoDeLectura)
            {
                case ModosDeLectura.Unica:
                    // Single expects exactly one reading and throws if there are several.
                    result = Lecturas.Single();
                    break;
                case ModosDeLectura.MultipleUltima:
                    // When several readings share the last FyH, which one is returned depends on
                    // their original order.
                    result = Lecturas.OrderBy(l => l.FyH).Last();
                    break;
                case ModosDeLectura.MultipleMinima:
                    // Min and Max rely on how Lectura compares itself; that ordering decides the
                    // chosen reading.
                    result = Lecturas.Min();
                    break;
                case ModosDeLectura.MultiplePromedio:
                    // The average is built into a new reading. For example, 10 kg and 14 kg give
                    // 12 kg. It counts as manual if any reading was manual.
                    result.Peso.Kgs = Lecturas.Average(l => l.Peso.Kgs);
                    result.Manual = Lecturas.Any(l => l.Manual);
                    break;
                case ModosDeLectura.MultipleMaxima:
                    result = Lecturas.Max();
                    break;
                case ModosDeLectura.MultipleAcumulada:
                    // The sum adds up every reading, for example 10 kg + 14 kg = 24 kg. Any manual
                    // reading marks the total as manual.
                    result.Peso.Kgs = Lecturas.Sum(l => l.Peso.Kgs);
                    result.Manual = Lecturas.Any(l => l.Manual);
                    break;
                default:
                    // A new ModosDeLectura value must be added here, or the weight cannot be read.
                    throw new ArgumentOutOfRangeException(nameof(modoDeLectura), modoDeLectura, $"Valor de la Enum no Soportado en {MethodBase.GetCurrentMethod().Name}");
            }
            return result;
        }
    }
}
