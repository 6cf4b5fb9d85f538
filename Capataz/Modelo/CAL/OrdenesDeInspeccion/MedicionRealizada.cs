/*
 * Records one measurement actually taken: the order and planned measurement it fulfils, the
 * attribute values measured, who took it and when, and who registered it in the system and when.
 */
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Infraestructura;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.CAL.OrdenesDeInspeccion
{
    [ComVisible(false)]
    public class MedicionRealizada<T, U> : EntidadPOCO, IEquatable<MedicionRealizada<T, U>> where T : EntidadPOCO where U : IConvertible
    {
        public OrdenDeInspeccion<T, U> OrdenDeInspeccion { get; set; }
        public MedicionPlaneada<T, U> MedicionPlaneada { get; set; }
        public List<AtributoMedido<U>> AtributosMedidos { get; set; }



        public int Numero { get; set; }
        public string CodigoProveedor { get; set; }
        public string NombreActor { get; set; }
        public DateTime Fecha { get; set; }
        public string Nota { get; set; }
        public Usuario RegistradoPor { get; set; }
        public DateTime Registrado { get; set; }

        /// <summary>
        /// Identity is the triple of Numero, planned measurement and order, so the same Numero can
        /// appear under another planned measurement; MedicionPlaneada.Equals already checks the
        /// order, which is then checked again here.
        /// </summary>
        public bool Equals(MedicionRealizada<T, U> other) => this.Numero == other.Numero &&
                                                            this.MedicionPlaneada.Equals(other.MedicionPlaneada) && this.OrdenDeInspeccion.Equals(other.OrdenDeInspeccion);

    }
}
