/*
 * Describes one reading step of a capture: its order, input mode, template, mappings and color,
 * and whether it is the first, the last or a single reading.
 */
using CAPATAZ.Infraestructura;
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.DAQ
{
    /// <summary>
    /// Byte flags combine: Antes | Despues is 3, adding Final (128) gives 131, and Nunca = 0 means
    /// no bit is set.
    /// </summary>
    [Flags]
    public enum MomentosDeEjecucion : byte
    {
        Nunca = 0,
        Antes = 1,
        Despues = 2,
        Final = 128
    }

    [ComVisible(false)]
    public interface ILectura : IHasData
    {
        ICaptura Captura { get; }
        Color Color { get; }
        string Descripcion { get; set; }
        bool EsPrimera { get; }
        bool EsUltima { get; }
        int IdCaptura { get; set; }
        bool LecturaUnica { get; set; }
        ICollection<MapeoDeLectura> Mapeos { get; set; }
        ModoDeInput ModoDeInput { get; set; }
        string Nombre { get; }
        int NroColor { get; set; }
        int Orden { get; set; }
        PlantillaDeLectura PlantillaDeLectura { get; set; }
    }
}
