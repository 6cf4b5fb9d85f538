/*
 * Models insurance policies. An abstract base fixes the four fields that every policy exposes and
 * defines equality on policy number plus insurer. Two concrete subclasses bind those fields to
 * different column names through ColumnaDb. Equality passes a lambda to CompararCon comparing
 * Numero and CompSeguro only, so due dates play no part in it.
 */
using System;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.PCP
{
    public abstract class Poliza : EntidadPOCO, IEquatable<Poliza>
    {
        public abstract string Numero { get; set; }
        public abstract string CompSeguro { get; set; }
        public abstract DateTime Vencimiento { get; set; }
        public abstract DateTime PagoHasta { get; set; }
        public bool Equals(Poliza other) => CompararCon(other, o => Numero == o.Numero && CompSeguro == o.CompSeguro);
    }

    public class PolizaArt: Poliza
    {
        [ColumnaDb("n_pol_art")]
        public override string Numero { get; set; } = "";
        [ColumnaDb("compania")]
        [RotuloId(0)]
        public override string CompSeguro { get; set; } = "";
        [ColumnaDb("vto_poliza")]
        [RotuloId(1)]
        public override DateTime Vencimiento { get; set; }
        [ColumnaDb("vto_pag_po")]
        public override DateTime PagoHasta { get; set; }
    }
    
    public class PolizaAutomotor: Poliza
    {
        /// <summary>
        /// Unlike the other string properties in both subclasses, Numero here has no initializer,
        /// so it starts as null instead of an empty string.
        /// </summary>
        [ColumnaDb("nro_poliza")]
        public override string Numero { get; set; }
        [ColumnaDb("compa_segu")]
        [RotuloId(0)]
        public override string CompSeguro { get; set; } = "";
        [ColumnaDb("ven_poliza")]
        [RotuloId(1)]
        public override DateTime Vencimiento { get; set; }
        [ColumnaDb("ven_pag_po")]
        public override DateTime PagoHasta { get; set; }
    }
}
