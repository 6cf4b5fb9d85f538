/*
 * Settings for each terminal and user, tied to a capture and a ProcesoCz, including whether
 * incomplete input is accepted (Si), refused (No) or asked about (Pregunta).
 */
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo.DAQ
{
    public interface IConfigDeCaptura
    {
        ICaptura Captura { get; }
        string NombreTerminal { get; set; }
        string NombreUsuario { get; set; }
        Infraestructura.ProcesoCz ProcesoCz { get; set; }
        AceptaIncompleto AceptaIncompleto { get; set; }
    }
}
