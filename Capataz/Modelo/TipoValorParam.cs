/*
 * Parameter value types with text codes such as DECI, FECHA and PATH; NoEspecificado = 0 has an
 * empty code.
 */
using System.ComponentModel;

namespace CAPATAZ.Modelo
{
    public enum TipoValorParam
    {
        [Description("")] NoEspecificado = 0,
        [Description("DECI")] Decimal,
        [Description("FECHA")] Fecha,
        [Description("FILE")] NombreArchivo,
        [Description("LISTA")] ListaDeValores,
        [Description("NUME")] Entero,
        [Description("PATH")] Carpeta,
        [Description("STRING")] Caracteres
    }
}
