/*
 * Describes one measurement planned within an inspection order: its position, code and text, the
 * entity T it applies to, the attributes to record and the measurements later taken against it.
 */
using CAPATAZ.Modelo.Base;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    [ComVisible(false)]
    public class MedicionPlaneada<T, U> : EntidadPOCO, IEquatable<MedicionPlaneada<T, U>> where T : EntidadPOCO where U : IConvertible
    {
        public OrdenDeInspeccion<T, U> OrdenDeInspeccion { get; set; }
        public int Id { get; set; }
        public string Codigo { get; set; }
        public int Orden { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public T Entidad { get; set; }
        public string CodigoProveedor { get; set; }
        
        public List<AtributoParaMedir<U>> Atributos { get; set; }
        public List<MedicionRealizada<T, U>> MedicionesRealizadas { get; set; }

        /// <summary>
        /// Equal only when the codes match and both belong to the same order, judged by
        /// OrdenDeInspeccion equality on Talonario and Numero; OrdenDeInspeccion must be set on
        /// this instance.
        /// </summary>
        public bool Equals(MedicionPlaneada<T, U> other) => this.Codigo == other.Codigo && this.OrdenDeInspeccion.Equals(other.OrdenDeInspeccion);
    }
}
