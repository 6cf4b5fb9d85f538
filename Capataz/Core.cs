namespace Capataz
{
    /// <summary>
    /// Constantes del núcleo de CAPATAZ.
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// Los formatos de fecha (y hora) de los valores que llegan como texto desde la base de datos.
        /// </summary>
        public static readonly string[] FormatosFechas = { "G", "g", "d", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss" };
    }
}
