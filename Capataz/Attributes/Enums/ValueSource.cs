namespace CAPATAZ.Attributes.Enums
{
    /// <summary>
    /// Backed by a byte. The explicit numbers let stored values keep their meaning if members are
    /// reordered.
    /// </summary>
    public enum ValueSource : byte
    {
        Constante = 0,
        ParametroDeEquipo = 1,
        ParametroDeWinUser = 2,
        ParametroDeSistema = 3,
        ParametroDeEmpresa = 4,
        AppConfigJson = 5,
    }
}
