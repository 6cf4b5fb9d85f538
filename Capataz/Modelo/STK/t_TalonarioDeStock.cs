/*
 * Specialises TalonarioMovTg for the stock module by fixing Modulo to ModulosTg.Stock and adding a
 * nullable sucursal column.
 */
using CAPATAZ.Attributes;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK
{
    [ClassInterface(ClassInterfaceType.None)]
    public class TalonarioDeStock : TalonarioMovTg
    {
        #region p r o p i e d a d e s

        public override ModulosTg Modulo => ModulosTg.Stock;

        [ColumnaDb("sucursal")]
        public short? Sucursal { get; set; }

        #endregion 
    }

}
