/*
 * Declares two named values: AttemptUnnamedResolution and Fail.
 */
namespace TinyIoC
{
    public enum NamedResolutionFailureActions
    {
        AttemptUnnamedResolution,
        Fail
    }
}
