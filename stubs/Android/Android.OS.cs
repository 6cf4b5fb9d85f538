// STAND-IN de Android.OS (Mono.Android): la versión de Android del equipo (la fija el anfitrión) y el Bundle que
// reciben las Activity al crearse.
namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            /// <summary>El nivel de API del equipo: 30 es Android 11.</summary>
            public static int SdkInt { get; set; } = 30;
        }
    }

    public sealed class Bundle
    {
    }
}
