/*
 * Abstract base for check-list items. Each item has a required code of up to 10 characters and a
 * description of up to 200, and starts enabled.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.InteropServices;
using CAPATAZ.Modelo.STK;
using CAPATAZ.Modelo.Base.EntityFramework;

namespace CAPATAZ.Modelo {
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ItemDeCheckList: BaseEntityCz {

        [Required, MaxLength(10)]
        public string Codigo { get; set; }

        [Required, MaxLength(200)]
        public string Descripcion { get; set; }

        public bool Habilitado { get; set; } = true;

    } //class
} //nameSpace CAPATAZ.Modelo
