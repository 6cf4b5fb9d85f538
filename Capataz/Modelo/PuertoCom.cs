/*
 * Persists a serial port setup as one row of CZPARAMETROS, identified by PC name and port name,
 * with all line settings packed into one comma-separated value. The class owns a SerialPort
 * created with 9600 baud, no parity, 8 data bits, one stop bit, no handshake and 500 ms timeouts.
 * PortName and the line settings read and write that port directly, and Configuracion serializes
 * or parses them as a group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO.Ports;
using System.Linq;
using CAPATAZ.Attributes;
using CAPATAZ.Modelo.Base;

namespace CAPATAZ.Modelo
{
    public class PuertoCom : EntidadPOCO, IEquatable<PuertoCom>
    {
        public PuertoCom() : base()
        {
            NomTablaVista = "CZPARAMETROS";
        }
		
        #region Campos

        /// <summary>
        /// Created once per instance and exposed through SerialPort, so callers get a port that
        /// already carries the settings loaded here.
        /// </summary>
        private readonly SerialPort _serialPort = new SerialPort() {
			BaudRate = 9600,
			Parity = System.IO.Ports.Parity.None,
			DataBits = 8,
			StopBits = System.IO.Ports.StopBits.One,
			Handshake = System.IO.Ports.Handshake.None,
			ReadTimeout = 500,
			WriteTimeout = 500
        };

        #endregion Campos

        #region Propiedades

        [ColumnaDb("id_param")]
		[AutoNumérico]
        [RotuloId(0)]
        public int Id { get; set; }

        [ColumnaDb("seccion")]
        [RotuloId(1)]
        [Identificador(0)]
        public string NombrePc { get; set; }

        [ColumnaDb("entrada")]
        [RotuloId(2)]
        [Identificador(1)]
        public string PortName {
            get {
                return _serialPort.PortName;
            }
            set {
                _serialPort.PortName = value;
            }
        }

        [ColumnaDb("valor")]
        public string Configuracion
        {
            get {
                // The order must match the indices the setter reads: baud, parity, data bits, stop
                // bits, handshake, read mode; with the defaults it starts "9600,None,8,One,None,"
                // followed by the mode name.
                List<string> config = new List<string>() { BaudRate.ToString(),
                                                           Parity.ToString(),
                                                           DataBits.ToString(),
                                                           StopBits.ToString(),
                                                           Handshake.ToString(),
                                                           ModoLectura.ToString()
                };
                return string.Join(",", config);
            }
            set {
                // cantConfig is the index of the last field, and each setting is applied only if
                // its position exists, e.g. "19200,Even" changes baud and parity and leaves the
                // rest as they were. Text that does not parse makes int.Parse or Enum.Parse throw.
                var config = value.Words(",");
                int cantConfig = config.Count() - 1;
                if (cantConfig >= 0) BaudRate = int.Parse(config.ElementAt(0));
                if (cantConfig >= 1) Parity = config.ElementAt(1);
                if (cantConfig >= 2) DataBits = int.Parse(config.ElementAt(2));
                if (cantConfig >= 3) StopBits = config.ElementAt(3);
                if (cantConfig >= 4) Handshake = config.ElementAt(4);
                // Only the read mode is parsed ignoring case; Parity, StopBits and Handshake go
                // through case-sensitive Enum.Parse in their setters.
                if (cantConfig >= 5) ModoLectura = (ModoLecturaPuertoCom) Enum.Parse(typeof(ModoLecturaPuertoCom), config.ElementAt(5), true);
            }
        }
        
        /// <summary>
        /// This and the other line settings carry the marker name instead of a real column; their
        /// values reach the "valor" column only packed inside Configuracion.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public int BaudRate
        {
            get {
                return _serialPort.BaudRate;
            }
            set {
                _serialPort.BaudRate = value;
            }
        }

        /// <summary>
        /// Exposed as the enum name so Configuracion can join and split it; assigning text that is
        /// not a Parity member name throws ArgumentException.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public string Parity
        {
            get {
                return _serialPort.Parity.ToString();
            }
            set {
                _serialPort.Parity = (System.IO.Ports.Parity) Enum.Parse(typeof(System.IO.Ports.Parity), value);
            }
        }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public int DataBits
        {
            get {
                return _serialPort.DataBits;
            }
            set {
                _serialPort.DataBits = value;
            }
        }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public string StopBits
        {
            get {
                return _serialPort.StopBits.ToString();
            }
            set {
                _serialPort.StopBits = (System.IO.Ports.StopBits) Enum.Parse(typeof(System.IO.Ports.StopBits), value);
            }
        }

        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public string Handshake
        {
            get {
                return _serialPort.Handshake.ToString();
            }
            set {
                _serialPort.Handshake = (System.IO.Ports.Handshake) Enum.Parse(typeof(System.IO.Ports.Handshake), value);
            }
        }
		
        /// <summary>
        /// Not held by the SerialPort; it lives only in this property and in the sixth
        /// Configuracion field.
        /// </summary>
        [ColumnaDb("_#_@_NoMapeableEnDB_@_#_")]
        public ModoLecturaPuertoCom ModoLectura { get; set; }

        public SerialPort SerialPort { get { return _serialPort; } }

        #endregion Propiedades

        #region Métodos

        /// <inheritdoc />
        public bool Equals(PuertoCom other) => CompararCon(other, o => NombrePc == o.NombrePc && PortName == o.PortName);

        #endregion Métodos

    }
}
