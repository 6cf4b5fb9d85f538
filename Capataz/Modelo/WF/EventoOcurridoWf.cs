using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.WF
{
    /// <summary>
    /// Representa un evento workflow al momento de haberse ejecutado contra una entidad. Se usa para poder traspasar
    /// a aquellos sistemas que no manejan workflows, sino que es su propio proceso el que lo hace.
    /// La idea es simplificar ese proceso, y lograr que el acople de ellos a CAPATAZ sea menos complicado.
    /// </summary>
    [ComVisible(false)]
    public class EventoWfOcurrido<T> : EntidadPOCO, IEquatable<EventoWfOcurrido<T>>
        where T : EntidadPOCO, IWorkFleable<T>
    {
        #region Propiedades

        /// <summary>
        /// Identificador. Autonumérico.
        /// </summary>
        [ColumnaDb("id_histori")]
        [AutoNumérico]
        [Identificador(0)]
        public int Id { get; set; }


        /// <summary>
        /// El <see cref="Bitmap"/> del evento ocurrido es el mismo que el del evento de worlflow.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public Bitmap BMP
        {
            get
            {
                // Read-only pass-through that throws NullReferenceException while EventoWf is
                // unset. PictureBotonTb, NombreEvento and EstadoResultante behave the same way, so
                // assign EventoWf before any of them is read.
                return EventoWf.BMP;
            }
        }


        /// <summary>
        /// El <see cref="byte[]"/> para la picture del toolbar del evento ocurrido es el mismo que el del evento de worlflow.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public byte[] PictureBotonTb
        {
            get
            {
                return EventoWf.PictureBotonTb;
            }
        }


        /// <summary>
        /// El <see cref="EventoWf{T}.Nombre"/> del evento ocurrido es el mismo que el del evento de workflow.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public string NombreEvento
        {
            get
            {
                return EventoWf.Nombre;
            }
        }


        /// <summary>
        /// Instancia del evento WF. No se guarda en la base de datos, pero si debe aparecer en el datagridview.
        /// </summary>
        [ColumnaDb("id_even_wf")]
        public EventoWf<T> EventoWf { get; set; }


        /// <summary>
        /// El <see cref="EstadoWf{T}.Codigo"/> del EstadoResultante de la instancia EventoWf referenciada por EventoOcurridoWf.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public string EstadoResultante
        {
            get
            {
                // Two dereferences here. Both EventoWf and its EstadoResultante must be non-null,
                // or reading this property throws.
                return EventoWf.EstadoResultante.Codigo;
            }
        }


        /// <summary>
        /// Valor de la propiedad IdEjemplar de la entidad a la que se le aplicó el evento.
        /// </summary>
        [ColumnaDb("val_enti")]
        public string ValorIdEjemplar { get; set; }


        /// <summary>
        /// Nombre del usuario que aplicó el evento.
        /// </summary>
        [ColumnaDb("usuario")]
        public string NombreUsuario { get; set; }


        /// <summary>
        /// Nombre del terminal donde aplicó el evento.
        /// </summary>
        [ColumnaDb("terminal")]
        public string Terminal { get; set; }


        /// <summary>
        /// Código de proceso. Este EventoOcurridoWf representa la aplicación de un evento, que puede o no ser un proceso. Si lo es, este valor será la clave para ser
        /// mostrado.
        /// </summary>
        [ColumnaDb("cod_proce")]
        public string CodigoProceso { get; set; }


        /// <summary>
        /// Nota con la que se aplicó el evento.
        /// </summary>
        [ColumnaDb("nota")]
        public string Nota { get; set; }


        /// <summary>
        /// Fecha y hora en la que ocurrió el evento.
        /// </summary>
        [ColumnaDb("fyh_evento")]
        public DateTime FechaHora { get; set; } = DateTime.Now;

        /// <summary>
        /// Fecha y hora en la que inició el evento.
        /// </summary>
        [ColumnaDb("fyh_ini")]
        public DateTime Inicio { get; set; } = DateTime.Now;


        /// <summary>
        /// Fecha y hora en la que finalizó el evento.
        /// </summary>
        [ColumnaDb("fyh_fin")]
        public DateTime Fin { get; set; } = DateTime.Now;
        #endregion Propiedades


        #region Comparacion


        public bool Equals(EventoWfOcurrido<T> other)
        {
            // Identity is Id alone. EventoWf, user, terminal, note and all three timestamps are
            // ignored. Because Id is auto-numbered, instances that were never given an Id all hold
            // 0 and compare equal to each other.
            return CompararCon(other, o => Id == o.Id);
        }
        #endregion Comparacion
    }
}
