/*
 * Installment numbers stored as a byte: 0 for none, 1 to 11 for numbered installments, plus two
 * special values.
 */
namespace Margarita.Modelo
{
	public enum NumeroDeCuota : byte
	{
		Ninguna = 0, Uno = 1, Dos = 2, Tres = 3, Cuatro = 4, Cinco = 5, Seis = 6, Siete = 7, Ocho = 8, Nueve = 9, Diez = 10, Once = 11, 
		Mensual = 200,
		Definitiva = 255
	}
}
