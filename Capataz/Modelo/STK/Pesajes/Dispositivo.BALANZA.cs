using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.ComponentModel;

namespace CAPATAZ.Modelo.STK.Pesajes
{
    /// <summary>
    /// Tipo always returns Balanza and has no setter, so every instance of this class reports the
    /// same device type.
    /// </summary>
    public class Balanza : Dispositivo
    {
        /// <summary>
        /// Identificador de la Balanza
        /// </summary>
        [ColumnaDb("id_device")]
        [Identificador(0), RotuloId(0)]
        public override int Id { get; set; }

        /// <summary>
        /// Enum que indica el tipo de dispositivo.
        /// </summary>
        [ColumnaDb("tipo_dev")]
        [Browsable(false)]
        public override TiposDeDispositivo Tipo => TiposDeDispositivo.Balanza;

        /// <summary>
        /// Unidad de Medida de la Balanza.
        /// </summary>
        [Browsable(false)]
        public UnidadesDeMasa UnidadDeMasa { get; set; }

        /// <summary>
        /// Sigla de la Unidad de Medida.
        /// </summary>
        public string SiglaMasa
        {
            // The abbreviation is not stored on its own. It is read from and written through
            // UnidadDeMasa, so setting either property changes both.
            get => Comunes.GetDescriptionOrValueEnum<UnidadesDeMasa>(UnidadDeMasa);
            set => UnidadDeMasa = Peso.GetUnidadDeMasa(value);
        }
    }
}
