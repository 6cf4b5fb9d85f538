/*
 * Two categories stored as a byte, with Plus first at value 0.
 */
namespace ZalteRex.Torbevan.Modelo.Enums
{
	public enum Categoria : byte { Plus, Gold }
}
