/*
 * Turns dotless version codes into Version objects: the digits are split from the right into
 * release, minor and major parts, then joined with dots according to the original length.
 */
using System;

namespace CAPATAZ
{
	public static class VersionHelper
	{
		static string GetMajorVersion(string versionSinPuntos)
		{
			string sMajor = "";
			if (versionSinPuntos.Length > 1) sMajor = versionSinPuntos.Left(2);
			else sMajor = versionSinPuntos.Left(1);
			return sMajor;
		}
		/// <summary>
		/// Takes the last two digits as minor, or one if only two are left, and cuts them off; one
		/// digit leaves minor "0".
		/// </summary>
		static string GetMinorVersion(ref string versionSinPuntos)
		{
			string sMinor = "0";
			if (versionSinPuntos.Length > 2)
			{
				sMinor = versionSinPuntos.Right(2);
				versionSinPuntos = versionSinPuntos.Left(versionSinPuntos.Length - 2);
			}
			else if (versionSinPuntos.Length > 1)
			{
				sMinor = versionSinPuntos.Right(1);
				versionSinPuntos = versionSinPuntos.Left(versionSinPuntos.Length - 1);
			}
			return sMinor;
		}
		/// <summary>
		/// Everything after the fourth digit is the release and is cut off; four or fewer digits
		/// give "000".
		/// </summary>
		static string GetReleaseVersion(ref string versionSinPuntos)
		{
			string sRelease = "000";
			if (versionSinPuntos.Length > 4)
			{
				sRelease = versionSinPuntos.Substring(startIndex: 4, length: versionSinPuntos.Length - 4);
				versionSinPuntos = versionSinPuntos.Left(versionSinPuntos.Length - sRelease.Length);
			}
			return sRelease;
		}
		static string PunteaVersion(string versionSinPuntos) // ejemplo: 2110120
		{
			if (string.IsNullOrWhiteSpace(versionSinPuntos)) return "";
			versionSinPuntos = versionSinPuntos.Replace(".", "");
			versionSinPuntos = versionSinPuntos.Replace("-", "");
			versionSinPuntos = versionSinPuntos.Replace(",", "");
			// The length is read before the helpers shorten the string, and the release is taken
			// first so minor takes its digits from what is left: "2110120" gives release "120",
			// minor "10" and major "21", so "21.10.120".
			int largo = versionSinPuntos.Length;
			string release = GetReleaseVersion(ref versionSinPuntos);
			string minor = GetMinorVersion(ref versionSinPuntos);
			string major = GetMajorVersion(versionSinPuntos);
			// ahora armo la versión
			switch (largo)
			{
				case 1:
				case 2:
				case 3:
				case 4:
					// "2110" gives "21.10", "211" gives "2.11", and "7" gives "7.0".
					return major + "." + minor;
				case 5:
				case 6:
				case 7:
					return major + "." + minor + "." + release;
			}
			// Eight or more digits give "", which Version.Parse in GetVersionFromString then
			// rejects with an exception.
			return "";
		}
		public static Version GetVersionFromString(string versionStr)
		{
			// Blank input maps to 0.0; text containing a dot is parsed as it is, and only dotless
			// codes go through PunteaVersion.
			if (string.IsNullOrWhiteSpace(versionStr)) return new Version(major: 0, minor: 0);
			if (versionStr.Contains(".")) return Version.Parse(versionStr);
			return Version.Parse(PunteaVersion(versionStr));
		}

		public static bool SonMismaVersion(Version v1, Version v2)
		{
			// Build and revision are ignored: 21.10.120 and 21.10.5 count as the same version.
			if (v1.Major != v2.Major) return false;
			if (v1.Minor != v2.Minor) return false;
			return true;
		}
	}
}
