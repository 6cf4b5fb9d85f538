/*
 * Regulated product categories, each with a three-letter code; Medicamentos (MED) is 0 and the
 * default.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.Trazabilidad.ANMAT
{
    public enum TipoProductoRegulado
    {
        [Description("MED")] Medicamentos,
        [Description("PME")] ProductosMedicos,
        [Description("COS")] Cosmeticos,
        [Description("ALI")] Alimentos,
        [Description("HOR")] HigieneOral,
        [Description("DOM")] Domisanitario
    }
}
