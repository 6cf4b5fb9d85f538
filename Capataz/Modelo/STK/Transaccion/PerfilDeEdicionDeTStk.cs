/*
 * Names an editing profile that gives each of its four Edicion fields a ModosDeEdicion value, and
 * derives unmapped summary flags from those four. AlgoEditable, AlgoMostrable and AlgoObligatorio
 * are each true when at least one field holds the matching mode. Editar joins the two editing
 * flags, and Mostrar adds the display flag on top of that, so any editable field also makes the
 * profile showable.
 */
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK.Transaccion
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PerfilDeEdicionDeTStk : BaseEntityCz, IEquatable<PerfilDeEdicionDeTStk>
    {
        [RotuloId(posicion:1), Required, MaxLength(60)]
        public string Nombre { get; set; }
        public ModosDeEdicion EdicionNumeroPartida { get; set; }
        public ModosDeEdicion EdicionNumeroSerie { get; set; }
        public ModosDeEdicion EdicionIdUbicacion { get; set; }
        public ModosDeEdicion EdicionCantidad { get; set; }

        //-------------------------I M P L E M E N T A C I Ó N   R U L E S------------------------------
        //no mapea
        public bool AlgoEditable
        {
            // For example, with only EdicionCantidad set to EditaObligatorio, AlgoEditable and
            // AlgoMostrable are false and AlgoObligatorio is true. Editar is then true, and so is
            // Mostrar.
            get => (this.EdicionNumeroPartida == ModosDeEdicion.EditaOpcional) ||
                                (this.EdicionNumeroSerie == ModosDeEdicion.EditaOpcional) ||
                                (this.EdicionIdUbicacion == ModosDeEdicion.EditaOpcional) ||
                                (this.EdicionCantidad == ModosDeEdicion.EditaOpcional);
        }

        //no mapea
        public bool AlgoMostrable
        {
            get => (this.EdicionNumeroPartida == ModosDeEdicion.Muestra) ||
                                (this.EdicionNumeroSerie == ModosDeEdicion.Muestra) ||
                                (this.EdicionIdUbicacion == ModosDeEdicion.Muestra) ||
                                (this.EdicionCantidad == ModosDeEdicion.Muestra);
        }
        //no mapea
        public bool AlgoObligatorio
        {
            get => (this.EdicionNumeroPartida == ModosDeEdicion.EditaObligatorio) ||
                                (this.EdicionNumeroSerie == ModosDeEdicion.EditaObligatorio) ||
                                (this.EdicionIdUbicacion == ModosDeEdicion.EditaObligatorio) ||
                                (this.EdicionCantidad == ModosDeEdicion.EditaObligatorio);
        }
        //no mapea
        public bool Editar => this.AlgoEditable || this.AlgoObligatorio;
        //no mapea
        public bool Mostrar => this.AlgoMostrable || this.Editar;

        /// <summary>
        /// Equality looks only at Nombre, so two profiles with the same name but different modes
        /// compare equal.
        /// </summary>
        public bool Equals(PerfilDeEdicionDeTStk other) => 
            CompararCon(other, o => Nombre == o.Nombre);
    }
}
