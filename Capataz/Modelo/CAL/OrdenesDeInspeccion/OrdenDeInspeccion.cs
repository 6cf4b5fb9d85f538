/*
 * Heads an inspection order numbered within a TalonarioCAL, with its state, creation and closing
 * times, free-text legends, and the planned and performed measurements that each point back to it.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    [ComVisible(false)]
    public class OrdenDeInspeccion<T, U> : EntidadPOCO, IEquatable<OrdenDeInspeccion<T, U>> where T : EntidadPOCO where U : IConvertible
    {
        public TalonarioCAL Talonario { get; set; }
        public int Numero { get; set; }
        public EstadosDeOI Estado { get; set; }
        public DateTime Generada { get; set; }
        /// <summary>
        /// Cerrada is a plain DateTime, so an order never closed holds default(DateTime) unless
        /// another value is set.
        /// </summary>
        public DateTime Cerrada { get; set; }

        public List<MedicionPlaneada<T, U>> MedicionesPlaneadas { get; set; }
        public List<MedicionRealizada<T, U>> MedicionesRealizadas { get; set; }

        public string Observacion {get;set;}
        public string Leyenda1 {get;set;}
        public string Leyenda2 {get;set;}
        public string Leyenda3 {get;set;}
        public string Leyenda4 {get;set;}
        public string Leyenda5 {get;set;}

        /// <summary>
        /// An order is identified by Talonario plus Numero: number 5 in two different talonarios
        /// gives two distinct orders.
        /// </summary>
        public bool Equals(OrdenDeInspeccion<T, U> other) => this.Talonario.Equals(other.Talonario) && this.Numero == other.Numero;
    }
}
