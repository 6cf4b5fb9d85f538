/*
 * Minimal purchase request entity holding an id, talonario, number and state. Two requests match
 * by talonario and number.
 */
using System;

namespace CAPATAZ.Modelo.VYC.Compras
{
    using Base;

    public class SolicitudDeCompra : EntidadPOCO,
        IEquatable<SolicitudDeCompra>
    {

        public int Id { get; set; }
        public int NumeroDeTalonario { get; set; }
        public string Numero { get; set; }
        public EstadosDeSolicitudesDeCompra Estado { get; set; }

        public bool Equals(SolicitudDeCompra other)
        {
            // Numero is compared with ==, which is ordinal and case-sensitive.
            return CompararCon(other, o => NumeroDeTalonario == o.NumeroDeTalonario &&
                                           Numero == o.Numero);
        }
    }

}
