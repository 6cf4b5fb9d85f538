/*
 * Declares the OD order kind, which only reports "OD" as its Tipo and inherits everything else
 * from OrdenBase.
 */
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.Asignacion;

namespace CAPATAZ.Modelo.PCP
{
    [ClassInterface(ClassInterfaceType.None)]
    public class OD : OrdenBase, IAsignable<OD>
    {
        public override string Tipo => "OD";
    }
}
