// STAND-IN de los objetos COM del cliente "Astor" de Tango (Axoft), el programa anfitrión que estas máquinas
// no tienen. Sólo los miembros que CAPATAZ usa, con los valores que se les asignen; no hay Tango detrás.
namespace AstorCli
{
	/// <summary>El usuario activo en Tango.</summary>
	public interface IUser
	{
	}

	/// <summary>Los datos de la licencia de Tango.</summary>
	public interface ILicenseInfo
	{
		bool Apertura { get; }
		string Categoria { get; }
		bool MultiUser { get; }
		string SystemType { get; }
		string Version { get; }
		int PuestosPalm { get; }
		string Modules { get; }
	}

	/// <summary>La sesión de Tango.</summary>
	public interface ILogOn
	{
		string SystemDir { get; }
		ILicenseInfo LicenseInfo { get; }
		string HLMachine { get; }
		IUser ActiveUser { get; }
	}

	public class User : IUser
	{
	}

	public class LicenseInfo : ILicenseInfo
	{
		public bool Apertura { get; set; }
		public string Categoria { get; set; } = "";
		public bool MultiUser { get; set; }
		public string SystemType { get; set; } = "";
		public string Version { get; set; } = "";
		public int PuestosPalm { get; set; }
		public string Modules { get; set; } = "";
	}

	public class LogOn : ILogOn
	{
		public string SystemDir { get; set; } = "";
		public ILicenseInfo LicenseInfo { get; set; } = new LicenseInfo();
		public string HLMachine { get; set; } = "";
		public IUser ActiveUser { get; set; } = new User();
	}
}
