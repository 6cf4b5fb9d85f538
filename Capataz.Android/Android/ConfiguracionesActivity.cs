using Android.App;

namespace Capataz.Android
{
    /// <summary>
    /// La configuración de llaves y usuarios.
    /// </summary>
    public class ConfiguracionesActivity : Activity
    {
    }
}
