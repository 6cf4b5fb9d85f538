/*
 * Runtime state of a reading in progress, linking the ILectura, its capture and capturable, the
 * previous captures, the raw value, ValorCrudoOk and a ReadingResult; instances compare through
 * IEquatable<ILecturaEnCurso>.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.DAQ
{
    /// <summary>
    /// Outcomes are numbered None = 0 to Error = 7; since every value is explicit, reordering the
    /// members does not change them.
    /// </summary>
    public enum ReadingResult
    {
        None = 0,
        End = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        OK = 6,
        Error = 7
    }

    [ComVisible(false)]
    public interface ILecturaEnCurso : IEquatable<ILecturaEnCurso>
    {
        AdaptadorDeEntidad Adaptador { get; }
        ICaptura Captura { get; }
        ICapturable Capturable { get; }
        Stack<ICapturable> CapturasPrevias { get; }
        bool EsPrimera { get; }
        bool EsUltima { get; }
        ILectura Lectura { get; }
        ICollection<MapeoDeLectura> Mapeos { get; }
        ModoDeInput ModoDeInput { get; }
        string Nombre { get; }
        int Orden { get; }
        PlantillaDeLectura Plantilla { get; }
        ReadingResult ReadingResult { get; set; }
        bool Unica { get; }
        string ValorCrudo { get; set; }
        string ValorCrudoOk { get; set; }
        bool EsValidaEnEstadoEnd { get; }
        DateTime Leida { get; }
    }

}
