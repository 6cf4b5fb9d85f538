/*
 * Extends RenglonComprobante with the traceability data of one reported line: GTIN, lot, expiry
 * date, a serial number and the bounds of a serial range.
 */
using CAPATAZ.Attributes;
using System;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    public class RenglonComprobanteAInformarANMAT : RenglonComprobante
    {
        [ColumnaDb("gtin")]
        public string Gtin { get; set; }
        [ColumnaDb("n_lote")]
        public string Lote { get; set; }
        [ColumnaDb("f_vto")]
        public DateTime FechaVencimiento { get; set; }

        [ColumnaDb("n_serie")]
        public string Serie { get; set; }
        [ColumnaDb("desde_serie")]
        public string DesdeSerie { get; set; }
        [ColumnaDb("hasta_serie")]
        public string HastaSerie { get; set; }

    }
}
