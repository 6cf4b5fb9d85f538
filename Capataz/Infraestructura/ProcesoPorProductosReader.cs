using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CAPATAZ.Infraestructura
{
    class ProcesoPorProductosReader
    {
        static List<Modelo.ProcesoPorProducto> todos = null;

        static List<string> GetLinesDeProcesosPorProductosTxt()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            var archivos = assembly.GetManifestResourceNames();
            string dirToSearch = "CAPATAZ.Infraestructura";
            // Resource names here are the namespace plus the file name, so this looks for
            // CAPATAZ.Infraestructura.proceso_x_productos_txt.txt; if no resource has that name
            // the stream is null and the StreamReader constructor throws ArgumentNullException.
            string fileToSearch = dirToSearch + ".proceso_x_productos_txt.txt";
            using (var resource = assembly.GetManifestResourceStream(fileToSearch))
            {
                // The first line is dropped and empty lines are removed, so the parser never
                // reaches its null-returning empty case.
                return GetLinesFromStream(resource)
                    .Skip(1)
                    .Where(s => !string.IsNullOrEmpty(s))
                    .ToList();
            }
        }
        static List<string> GetLinesFromStream(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                var txt = reader.ReadToEnd();
                return txt.GetLines();
            }
        }
        static List<Modelo.ProcesoPorProducto> GetProcesosPorProducto()
        {
            var lista = new List<Modelo.ProcesoPorProducto>();
            var lines = GetLinesDeProcesosPorProductosTxt();
            foreach (var line in lines)
            {
                var item = ProcesoPorProductosFromTxtLine(line);
                lista.Add(item);
            }
            return lista;
        }

        static Modelo.ProcesoPorProducto ProcesoPorProductosFromTxtLine(string line)
        {
            if (string.IsNullOrEmpty(line))
                return null;

            // Every double quote is removed before splitting on commas, so no field may itself
            // contain a comma, and a line needs at least 19 fields (indices 0 to 18) or the
            // indexing throws. For example, "5","12","ABC",... gives Orden 5, IdMenu 12 and Codigo
            // ABC, and each flag is true only when its field is exactly T.
            var l = line.Replace('"'.ToString(), string.Empty);
            var campos = l.Split(',');
            Modelo.ProcesoPorProducto item = new Modelo.ProcesoPorProducto()
            {
                Orden = Convert.ToInt32(campos[0]),
                Empresarial = campos[3] == "T",
                Industrial = campos[4] == "T",
                Comercial = campos[5] == "T",
                Mantenimiento = campos[6] == "T",
                Calidad = campos[7] == "T",
                Ubicaciones = campos[8] == "T",
                Servicio = campos[9] == "T",
                Bpm = campos[10] == "T",
                Framework = campos[11] == "T",
                Proceso = new CAPATAZ.Modelo.Infraestructura.ProcesoCz
                {
                    IdMenu = Convert.ToInt32(campos[1]),
                    Codigo = campos[2],
                    Nombre = campos[12],
                    ModuloCz = campos[13].GetEnumValue<CAPATAZ.Modelo.ModulosCz>(),
                    SeccionDelMenu = campos[14].GetEnumValue<CAPATAZ.Modelo.SeccionesDelMenu>(),
                    EsFlexElegible = campos[15] == "T",
                    DefaultFlex10 = campos[16] == "T",
                    DefaultFlex20 = campos[17] == "T",
                    DefaultFlex30 = campos[18] == "T",
                }
            };
            return item;
        }

        internal static List<Modelo.ProcesoPorProducto> Todos
        {
            get
            {
                // The list is built once and reused, so later calls return the same instance.
                if (todos == null)
                    todos = GetProcesosPorProducto().Where(x => x.Proceso.ModuloCz != CAPATAZ.Modelo.ModulosCz.No_Elegido).ToList();
                return todos;
            }
        }
    }
}
