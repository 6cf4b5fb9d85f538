using Android.App;

namespace Capataz.Android
{
    /// <summary>
    /// El menú principal, la pantalla de inicio.
    /// </summary>
    public class MenuActivity : Activity
    {
    }
}
