/*
 * Snapshot of license and session data read once from an ILogOn when built: system folder, key
 * server, active user, version and the module string that the computed properties search.
 */
using System;
using AstorCli;

namespace CAPATAZ.Modelo.Infraestructura
{
	public sealed class CertificadoDeLicenciaTg
	{
		internal CertificadoDeLicenciaTg(ILogOn axLogon)
		{
			SystemDir = axLogon.SystemDir;
			Apertura = axLogon.LicenseInfo.Apertura;
			Categoria = axLogon.LicenseInfo.Categoria;
			Multiusuario = axLogon.LicenseInfo.MultiUser;
			SystemType = axLogon.LicenseInfo.SystemType;
			// Version.Parse throws if the license reports a version it cannot parse, so no
			// certificate is created in that case.
			VersionDeLicencia = Version.Parse(axLogon.LicenseInfo.Version);
			PuestosPalm = axLogon.LicenseInfo.PuestosPalm;
			ServidorDeLlave = axLogon.HLMachine;
			EsAstor = true;
			Modulos = axLogon.LicenseInfo.Modules;
			Usuario = axLogon.ActiveUser;
		}
		public string SystemDir { get; }
		public bool Apertura { get; }
		public string Categoria { get; }
		public bool Multiusuario { get; }
		public string SystemType { get; }
		public string ServidorDeLlave { get; }
		public Version VersionDeLicencia { get; }
		public int PuestosPalm { get; }
		public bool EsAstor { get; }
		public string Modulos { get; }
        public IUser Usuario { get; }

        /// <summary>
        /// Plain substring checks on Modulos; if Modulos is null, these properties throw.
        /// </summary>
        public bool EsPuntoDeVenta => Modulos.Contains("10014");
		public bool ConCotizador => Modulos.Contains("10023");
		
		public string Proveedores
		{
			get
			{
				// The checks run in this order and the first hit wins, so a string holding both
				// 10004 and 10003 yields "PROVEEDORES".
				if (Modulos.Contains("10004")) return "PROVEEDORES";
				if (Modulos.Contains("10003")) return "COMPRAS";
				if (Modulos.Contains("10013")) return "IMPORTACIONES";
				return "DESCONOCIDO (NO P,M ni I)";
			}
		}
	}
}
