/*
 * Declares an empty RenglonNCV class with no base type and no members.
 */
namespace CAPATAZ.Modelo.VYC
{
    public class RenglonNCV
    {
    }
}
