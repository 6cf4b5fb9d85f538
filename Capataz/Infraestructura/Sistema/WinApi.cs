/*
 * Imports kernel32's IsWow64Process, which reports whether a process runs under WOW64;
 * SetLastError keeps the Win32 error for Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;

namespace CAPATAZ.Infraestructura.Sistema
{
	internal static class WinApi
	{
		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool IsWow64Process(IntPtr hProcess, [MarshalAs(UnmanagedType.Bool)] out bool wow64Process);
	}
}
