// STAND-IN de Java.Lang (Mono.Android): la clase base de los objetos de Java que la app extiende o recibe.
namespace Java.Lang
{
    public class Object
    {
    }
}
