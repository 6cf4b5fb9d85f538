using System.Diagnostics;
using log4net;

namespace CAPATAZ.Infraestructura.Registro
{
	/// <summary>
	/// TraceListener que pasa lo que se traza al logger de log4net de su mismo nombre.
	/// </summary>
	public class Log4netTraceListener : TraceListener
	{
		private readonly ILog log;

		/// <summary>
		/// The logger is looked up by the listener's name in this assembly's repository. Write and
		/// WriteLine both log at Debug, so partial Write calls become separate entries.
		/// </summary>
		public Log4netTraceListener(string name) : base(name)
		{
			log = LogManager.GetLogger(typeof(Log4netTraceListener).Assembly, name);
		}

		public override void Write(string message) => log.Debug(message);

		public override void WriteLine(string message) => log.Debug(message);
	}
}
