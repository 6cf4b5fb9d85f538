/*
 * Declares three named values: AttemptResolve, Fail and GenericsOnly.
 */
namespace TinyIoC
{
    public enum UnregisteredResolutionActions
    {
        AttemptResolve,
        Fail,
        GenericsOnly
    }
}
