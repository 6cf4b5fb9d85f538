using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.WF
{
    /// <summary>
    /// Un evento que se puede aplicar a un estado del workflow.
    /// </summary>
    [ComVisible(false)]
    public class EventosAplicablesAEstados
    {
        /// <summary>
        /// Pairs a state with an event that can be applied to it. Both are fixed at construction,
        /// and only Id can be set.
        /// </summary>
        public EventosAplicablesAEstados(EstadoWfEf estado, EventoWfEf eventoPosible)
        {
            Estado = estado;
            EventoPosible = eventoPosible;
        }

        public int Id { get; set; }

        public EstadoWfEf Estado { get; }

        public EventoWfEf EventoPosible { get; }
    }
}
