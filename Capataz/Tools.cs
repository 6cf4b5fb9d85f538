/*
 * Random string from a new Guid: its 16 bytes in Base64 with "=" and "+" removed, so at most 22
 * characters, with "/" kept.
 */
using System;

namespace CAPATAZ
{
	public static class Tools
	{
		public static string GetUniqueString()
		{
			Guid g = Guid.NewGuid();
			string guidString = Convert.ToBase64String(g.ToByteArray());
			guidString = guidString.Replace("=", "");
			guidString = guidString.Replace("+", "");
			return guidString;
		}
	}
}
