/*
 * Declares three named values: RegisterSingle, RegisterMultiple and Fail.
 */
namespace TinyIoC
{
    public enum DuplicateImplementationActions
    {
        RegisterSingle,
        RegisterMultiple,
        Fail
    }
}
