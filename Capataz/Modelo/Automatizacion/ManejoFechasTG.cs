/*
 * Ordinal selector with Ninguno = 0, Primer = 1 and so on up to Ultimo = 5.
 */
namespace CAPATAZ.Modelo.Automatizacion
{
    public enum OrdinalDayOfWeek { Ninguno, Primer, Segundo, Tercero, Cuarto, Ultimo }

}
