/*
 * Numbered from 1, so the default value 0 names no member.
 */
namespace CAPATAZ.Modelo.Base
{
	public enum AlphanumericIncrementalMode
	{
		AlphaNumeric = 1,
		Alpha        = 2,
		Numeric      = 3,
	}
}
