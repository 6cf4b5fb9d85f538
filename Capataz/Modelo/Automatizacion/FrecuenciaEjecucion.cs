/*
 * Daily, weekly or monthly frequency coded D, S and M; default(FrecuenciaEjecucion) is Diaria.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.Automatizacion


{
    public enum FrecuenciaEjecucion
    {
        [Description("D")]
        Diaria,
        [Description("S")]
        Semanal,
        [Description("M")]
        Mensual
    }
}
