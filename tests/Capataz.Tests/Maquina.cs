/*
 * Prepares the machine once per process in the shape an installed CAPATAZ and Tango leave it. It
 * creates temporary local, server and Tango folders, writes registry keys pointing at them, writes
 * the INI files and copies an executable. Only then does it run the model's Setup. Tests call
 * Prepara before touching configuration. Everything runs inside a Lazy, so repeated or concurrent
 * calls do the work only once.
 */
using System;
using System.IO;
using CAPATAZ.Infraestructura.Utils;
using Microsoft.Win32;

namespace Capataz.Tests
{
	/// <summary>
	/// Deja este equipo como lo deja la instalación de CAPATAZ y Tango: claves del registro, carpetas,
	/// CAPATAZ.INI del servidor y TANGO.INI. Config lee esto una sola vez por proceso.
	/// </summary>
	internal static class Maquina
	{
		internal const string NroLlaveTg = "101/2";
		internal static readonly string Carpeta = Path.Combine(Path.GetTempPath(), "capataz-pruebas");
		internal static readonly string Local = Path.Combine(Carpeta, "local");
		internal static readonly string Servidor = Path.Combine(Carpeta, "servidor");
		internal static readonly string Tango = Path.Combine(Carpeta, "tango");

		static readonly Lazy<bool> preparada = new Lazy<bool>(() =>
		{
			foreach (var d in new[] { Local, Servidor, Tango }) Directory.CreateDirectory(d);
			// A 32-bit process uses the plain path and is redirected by Windows. A 64-bit process
			// writes to Wow6432Node directly, so both end up under the same key.
			var capataz = IntPtr.Size == 4 ? @"SOFTWARE\ZENVEFEN\CAPATAZ" : @"SOFTWARE\Wow6432Node\ZENVEFEN\CAPATAZ";
			using (var k = Registry.LocalMachine.CreateSubKey(capataz))
			{
				k.SetValue("LocalPath", Local);
				k.SetValue("ServerPath", Servidor);
			}
			using (var k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Axoft\Tango2000\Llaves\" + NroLlaveTg))
				k.SetValue("ConfigDir", Tango);

			var capatazIni = new GestorDeINIs(Servidor + @"\CAPATAZ.INI");
			capatazIni.Write("CAPATAZ", "LOTE_LLAVE", "A12");
			capatazIni.Write("CAPATAZ", "SERIE_LLAVE", "3456");
			capatazIni.Write("TANGO", "NRO_LLAVE", NroLlaveTg);
			new GestorDeINIs(Tango + @"\TANGO.INI").Write("DataBase", "ServerName", @"SRVTANGO\AXSQLEXPRESS");
			// The assembly holding GestorDeINIs is copied in as CAPATAZ.EXE under the local path,
			// overwriting any earlier copy.
			File.Copy(typeof(GestorDeINIs).Assembly.Location, Path.Combine(Local, "CAPATAZ.EXE"), true);
			// Setup runs last, because configuration is read once per process and must find the
			// registry keys and INI files already in place.
			CAPATAZ.Modelo.Main.Setup();
			return true;
		});

		/// <summary>
		/// Reading Value forces the one-time setup. The discard only throws away the boolean.
		/// </summary>
		internal static void Prepara() => _ = preparada.Value;
	}
}
