/*
 * Byte-backed device types; Otro is 99, and 0 has no named member.
 */
namespace CAPATAZ.Modelo
{
    public enum TiposDeDispositivo : byte
    {
        Otro = 99,
        Balanza = 1,
        Colectora = 2

    }
}
