using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Asignacion;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.WF;

namespace CAPATAZ.Modelo.CAL
{
    /// <summary>
    /// Origen de datos para la captura de Muestras de Laboratorio.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Muestra : EntidadWf, IEquatable<Muestra>, IWorkFleable<Muestra>, IAsignable<Muestra>
    {
        /// <summary>
        /// The Identificador order is Id 0, Articulo 1, Numero 2, Barra 3. That is the order
        /// GetPropsKeys returns.
        /// </summary>
        [ColumnaDb("id_muestra")]
        [AutoNuméricoAttribute]
        [Identificador(0)]
        [EntidadId(0)]
        public override int Id { get; set; }

        /// <summary>
        /// Número de la muestra, único por notebook.
        /// </summary>
        [ColumnaDb("numero")]
        [Identificador(2)]
        [RotuloId(0)]
        [EntidadId(2)]
        public int Numero { get; set; }

        /// <summary>
        /// Número de Barra (1 a 5, dentro del espacio definido en Notebook)
        /// </summary>
        [ColumnaDb("barra")]
        [Identificador(3)]
        [RotuloId(1)]
        [EntidadId(3)]
        public int Barra { get; set; }

        /// <summary>
        /// Referencia a Artículo a examinar.
        /// </summary>
        [Identificador(1)]
        [RotuloId(2)]
        [EntidadId(1)]
        public Articulo Articulo { get; set; }

        /// <summary>
        /// Fecha de producción/extracción (campo de doble uso).
        /// </summary>
        [ColumnaDb("fecha_mues")]
        public DateTime Fecha { get; set; }

        /// <summary>
        /// Número de Referencia.
        /// </summary>
        [ColumnaDb("nom_muest")]
        public string Nombre { get; set; }

        /// <summary>
        /// Nombre de quien está haciendo las analíticas.
        /// </summary>
        [ColumnaDb("nom_autor")]
        public string NombreAutor { get; set; }
        [ColumnaDb("nota")]
        public string Nota { get; set; }
        [ColumnaDb("minu_valid")]
        public int MinutosDeValidez { get; set; }

        /// <summary>
        /// Peso en kilos de la muestra en analíticas.
        /// </summary>
        [ColumnaDb("tam_muest")]
        public decimal Tamanio { get; set; }
        [ColumnaDb("contramues")]
        public bool Contramuestra { get; set; }

        [ColumnaDb("id_estado")]
        public EstadoWf<Muestra> Estado { get; set; }

        [ColumnaDb("id_est_ant")]
        public EstadoWf<Muestra> EstadoPrevio { get; set; }

        public DataTable PartidasSeries { get; }

        public ICollection<Partida> Partidas { get; set; } = new HashSet<Partida>();
        public ICollection<Serie> Series { get; set; } = new HashSet<Serie>();

        /// <summary>
        /// Equality uses Numero, Barra and Articulo, never Id, so a row not yet saved matches its
        /// stored copy.
        /// </summary>
        public bool Equals(Muestra other) =>
            CompararCon(other, o => Numero == o.Numero && Barra == o.Barra && Base.Comunes.SonIguales(Articulo, o.Articulo));

        public override string ToString()
        {
            // String.Format needs at least three values after the first key value is skipped, or
            // it throws FormatException. Blank values show as <Vacío>.
            var campos = GetValoresPropKeys().Skip(1).Select(kv => (string.IsNullOrWhiteSpace(kv) ? "<Vacío>" : kv).Trim());

            return string.Format("{0} {1}/{2}", campos.Cast<object>().ToArray());
        }

        /// <summary>
        /// The workflow view for muestras. Empty names mean there are no assignment tables.
        /// </summary>
        public override string GetNomTablaVista() => "CZOI_MUEST";

        public override string GetNomTablaAsignaciones() => "";

        public override string GetNomTablaUsuariosAsignados() => "";
    }
}
