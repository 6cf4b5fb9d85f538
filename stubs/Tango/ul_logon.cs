// STAND-IN de la clase COM caplogon.ul_logon (el logon de ZENVEFEN/Tango), que estas máquinas no tienen.
// Devuelve los valores que se le asignen; no hay Tango detrás. Sin COM, ZenvefenLogon no la puede activar.
namespace caplogon
{
	public class ul_logon : Iul_logon
	{
		public string Usuario { get; set; } = "";
		public string NombreDbAx { get; set; } = "";
		public bool EmpresaAbierta { get; set; }
		public string VersionTg { get; set; } = "";
		public int VersionDbAx { get; set; }

		public string txt_err { get; set; } = "";
		public string get_tg_version(bool build) => VersionTg;
		public string get_usu() => Usuario;
		public string get_db_name_ax() => NombreDbAx;
		public int GetVersDbAx(ref string merr) => VersionDbAx;
		public bool is_obj_log_empresa() => EmpresaAbierta;

		// Huecos de la tabla de métodos de la interfaz COM.
		public void _VtblGap1_27() { }
		public void _VtblGap2_13() { }
		public void _VtblGap3_20() { }
		public void _VtblGap4_19() { }
		public void _VtblGap5_28() { }
	}
}
