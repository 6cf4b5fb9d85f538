/*
 * Abstract base for captured items. Each instance starts with a fresh Guid, the machine name and
 * an empty stack of reads in progress, and Capturada is stamped with local time whenever
 * CaptureResult is assigned. Its equality helpers forward to Comunes.
 */
using System;
using System.Collections.Generic;
using CAPATAZ.Modelo.Base;
using CAPATAZ.Modelo.Infraestructura;

namespace CAPATAZ.Modelo.DAQ
{
    public abstract class Capturable : IsClonable, ICapturable
    {
        private CaptureResult captureResult;

        protected static bool CompararCon<T>(T otro, Func<T, bool> funcion) where T : class
        {
            return Comunes.CompararCon(otro, funcion);
        }

        protected static bool SonIguales<T, U>(T me, U other)
            where T : class, IEquatable<U>
            where U : class
        {
            return Comunes.SonIguales(me, other);
        }

        /// <summary>
        /// Every instance hashes to 0, so hash-based collections tell capturables apart only
        /// through Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }


        public ICaptura Captura { get; set; }

        public CaptureResult CaptureResult
        {
            get { return captureResult; }
            set
            {
                captureResult = value;
                // Capturada has a private setter, so assigning CaptureResult is the only way it
                // changes, and assigning again overwrites the time.
                Capturada = DateTime.Now;
            }
        }

        public Guid Guid { get; set; } = Guid.NewGuid();

        public Stack<ILecturaEnCurso> Lecturas { get; } = new Stack<ILecturaEnCurso>();

        public string NombreTerminal { get; set; } = Environment.MachineName;
        public DateTime Fecha { get; set; }

        public string Log { get; set; }
        /// <summary>
        /// Any non-empty Log counts as an error.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(Log);
        public string NombreUsuario { get; set; }
        public ProcesoCz ProcesoCz { get; set; }
        public DateTime Capturada { get; private set; }
    }
}
