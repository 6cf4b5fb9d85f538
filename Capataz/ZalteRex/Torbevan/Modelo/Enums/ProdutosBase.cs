/*
 * Base products with explicit values in thousands, declared out of numeric order, with Ninguno at
 * 0.
 */
namespace ZalteRex.Torbevan.Modelo.Enums
{
	public enum ProdutosBase
	{
		Ninguno = 0,
		Flex10 = 10_000, Flex20 = 20_000, Flex30 = 30_000, Flex30EmpresRenov = 50_000,
		Industrias = 1_000, Comercios = 4_000, Empresarial = 3_000,
		Framework = 5_000, FrameworkSinMesaDeAyuda = 6_000
	}
}
