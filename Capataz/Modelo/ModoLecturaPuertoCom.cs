namespace CAPATAZ.Modelo
{
  /// <summary>determina el modo de lectura del objeto PuertoCom al producirse
  /// la llamada a PuertoCom.Dequeue() que usa <see cref="CAPATAZ.Common.SerialBuffer"/> para
  /// usar eventos en los qeu se escribe el caracter de fin de stream</summary>
  public enum ModoLecturaPuertoCom:int
  {
    /// <summary>Es el método clásico, usa fin de línea (CR)</summary>
    ReadLine,
    /// <summary>Usa un carácter como fin de stream (ej para rs232)</summary>
    ReadTo
  }
}
