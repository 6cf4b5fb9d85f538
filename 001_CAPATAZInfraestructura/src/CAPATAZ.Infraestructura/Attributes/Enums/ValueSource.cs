using System.Runtime.InteropServices;

namespace CAPATAZ.Attributes.Enums
{
    [ComVisible(false)]
    public enum ValueSource
    {
        Unknown,
        FromCZPARAMETROS,
        FromCZADICIONALES,
        FromProcOpcionesMenu,
        FromPuestosCaptazImpl,
        FromConstante,
        FromUndefined,
        FromCorteDeReferencia,
        FromAstorIni
    }
}
