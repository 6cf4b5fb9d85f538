// STAND-IN de Android.Gms.Extensions (Xamarin.GooglePlayServices.Tasks), que deja esperar con await las tareas de
// Google Play Services. Las de los stand-ins de Firebase ya son Task de .NET: el namespace queda vacío.
namespace Android.Gms.Extensions
{
}
