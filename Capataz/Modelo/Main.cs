/*
 * Setup only forwards to the infrastructure layer's Main.Setup.
 */
namespace CAPATAZ.Modelo {

  public class Main {
    public static void Setup() {
      CAPATAZ.Infraestructura.Main.Setup();
    }
  }
}
