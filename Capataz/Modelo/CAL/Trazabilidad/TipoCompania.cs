using System.ComponentModel;

namespace CAPATAZ.Modelo.CAL.Trazabilidad
{
    /// <summary>
    /// Sedronar is 0, so an unset company type defaults to Sedronar rather than to an unknown
    /// value.
    /// </summary>
    public enum TipoCompania
    {
        [Description("SEDRONAR")] Sedronar,    // psicotrópicos     reporte al SEDRONAR 
        [Description("SENASAF")] SenasaFitosanitario, //senasafito  reporte al SENASAF
        [Description("SENASAV")] SenasaVeterinario,   // senasavet   reporte al SENASAV
        [Description("ANMAT")] AnmatMedicamento,               // anmat       reporte al ANMAT
        [Description("ANMAT_PM")] AnmatProductoMedico
    }
}
