namespace CAPATAZ.Modelo {

  public class Main {
    public static void Setup() {
      Infraestructura.Main.Setup();
    }
  }
}
