/*
 * Byte-backed shape kinds; the basic shapes use 0–6, while the others jump to 40, 60, 80 and 250
 * (Otra).
 */
namespace CAPATAZ.Modelo.IYD
{
    public enum FiguraGeometrica : byte
    {
        Linea = 0,
        Circulo = 1,
        Rectangulo = 2,
        Triangulo = 3,
        Cuadrado = 4,
        Pentagono = 5,
        Hexagono = 6,
        Paralelogramo = 40,
        Trapecio = 60,
        Rombo = 80,
        Otra = 250
    }
}
