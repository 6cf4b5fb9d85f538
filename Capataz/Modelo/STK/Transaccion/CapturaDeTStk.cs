using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.DAQ;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK.Transaccion
{
    [ClassInterface(ClassInterfaceType.None)]
    public class CapturaDeTStk : BaseEntityCz, IEquatable<CapturaDeTStk>, ICapturaEnDeposito
    {
        /// <summary>
        /// Two captures are equal when Nombre matches; every other field is ignored.
        /// </summary>
        public bool Equals(CapturaDeTStk other) => CompararCon(other, o => Nombre == o.Nombre);
        [RotuloId(posicion: 1), Required, MaxLength(60)]
        public string Nombre { get; set; }
        public virtual PerfilDeEdicionDeTStk PerfilDeEdicion { get; set; }
        [Required]
        public virtual AdaptadorDeEntidad Adaptador { get; set; }
        public virtual ICollection<ConfiguracionDeTStk> ConfiguracionesDeTStk { get; set; } = new HashSet<ConfiguracionDeTStk>();
        public virtual ICollection<LecturaDeTStk> LecturasTStk { get; set; } = new HashSet<LecturaDeTStk>();
        [NotMapped]
        public ObjectToCapture ObjectToCapture { get; set; } = ObjectToCapture.RenglonPicking;

        //----------------- i m p l e m e n t a c i ó n    I c a p t u r a ---------------
        public bool CargaAutomatica => this.Lecturas.Any(x => x.ModoDeInput != ModoDeInput.CargaManual);

        /// <summary>
        /// A mix of input modes makes this and CargaAutomatica both true; with no readings both are
        /// false.
        /// </summary>
        public bool CargaManual => this.Lecturas.Any(x => x.ModoDeInput == ModoDeInput.CargaManual);
        //----------------- i m p l e m e n t a c i ó n    I c a p t u r a ---------------
        ICollection<IConfigDeCapturaEnDeposito> ICapturaEnDeposito.Configuraciones => this.ConfiguracionesDeTStk.Cast<IConfigDeCapturaEnDeposito>().ToList();
        /// <summary>
        /// Builds a new list on every call, so adding to the result does not add to LecturasTStk.
        /// </summary>
        public ICollection<ILectura> Lecturas => this.LecturasTStk.Cast<ILectura>().ToList();
    }
}
