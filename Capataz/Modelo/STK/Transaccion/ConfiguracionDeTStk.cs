using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.DAQ;
using CAPATAZ.Modelo.Infraestructura;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.STK.Transaccion
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfiguracionDeTStk : BaseEntityCz, IConfigDeCapturaEnDeposito, IEquatable<ConfiguracionDeTStk>
    {
        [Browsable(false)]
        [ForeignKey("Deposito")]
        public string CodigoDeposito { get; set; }

        [RotuloId(posicion: 1)]
        public virtual Deposito Deposito { get; set; }

        [MaxLength(60), RotuloId(posicion: 2)]
        public string NombreTerminal { get; set; }

        /// <summary>
        /// Nullable, so a configuration may have no process; Equals then matches another
        /// configuration that also has none.
        /// </summary>
        [Browsable(false)]
        [ForeignKey("ProcesoCz")]
        public int? IdProcesoCz { get; set; }

        [RotuloId(posicion: 3)]
        public virtual ProcesoCz ProcesoCz { get; set; }


        [MaxLength(60)]
        [RotuloId(posicion: 4)]
        public string NombreUsuario { get; set; }
        /// <summary>
        /// No puede ser NULL en tbl
        /// </summary>
        [Required]
        [Browsable(false)]
        [ForeignKey("CapturaTStk")]
        public int IdCaptura { get; set; }

        /// <summary>
        /// Captura and CapturaEnDep below both return this navigation, so they yield null whenever
        /// it is null.
        /// </summary>
        [Required]
        public virtual CapturaDeTStk CapturaTStk { get; set; }
        //-------------------- I m p l e m e n t a c i ó n   I C o n f i g  ------------------
        public ICaptura Captura => this.CapturaTStk;
        //----------------- i m p l e m e n t a c i ó n    I c a p t u r a ---------------
        public ICapturaEnDeposito CapturaEnDep => this.CapturaTStk;
        //---------------- i m p l e m e n t a c i ó n   I H a s   d e f a u l t --------------
        [SqlDefault(1)]
        public AceptaIncompleto AceptaIncompleto { get; set; }
        /// <summary>
        /// Equality compares only deposit code, process id, terminal name and user name; IdCaptura
        /// and AceptaIncompleto are ignored, so two rows differing only in capture compare equal.
        /// </summary>
        public bool Equals(ConfiguracionDeTStk other) => CompararCon(other, o => 
            CodigoDeposito == o.CodigoDeposito && IdProcesoCz == o.IdProcesoCz && NombreTerminal == o.NombreTerminal && NombreUsuario == o.NombreUsuario);
        
    }
}
