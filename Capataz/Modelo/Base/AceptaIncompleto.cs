/*
 * Byte-backed three-way answer: No = 0, Pregunta = 1, Si = 2.
 */
namespace CAPATAZ.Modelo.Base
{
    public enum AceptaIncompleto : byte
    {
        No = 0,
        Pregunta,
        Si
    }
}
